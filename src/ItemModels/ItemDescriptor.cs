using System.Runtime.CompilerServices;

namespace ItemModels
{
    /// <summary>
    /// Plain holder of a title, a path and a level.
    /// </summary>
    class ItemDescriptor
    {
        public string Title;
        public string Path;
        public int Level;

        [MethodImpl (MethodImplOptions.NoInlining)]
        public ItemDescriptor(string title, string path, int level)
        {
            Title = title;
            Path = path;
            Level = level;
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
