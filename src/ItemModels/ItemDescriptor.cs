using System.Runtime.CompilerServices;

namespace ItemModels
{
    /// <summary>
    /// Plain holder of a title, a path and a size.
    /// </summary>
    class ItemDescriptor
    {
        public string Title;
        public string Path;
        public int Size;

        [MethodImpl (MethodImplOptions.NoInlining)]
        public ItemDescriptor(string title, string path, int size)
        {
            Title = title;
            Path = path;
            Size = size;
        }

        /// <summary>
        /// Reset does nothing, so the fields keep their values.
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public void Reset()
        {
        }

    }
}
