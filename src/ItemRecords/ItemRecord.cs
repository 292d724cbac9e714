/*
 * Holds a name with an integer position and length; the constructor fills all three public fields.
 */
namespace ItemRecords
{
    class ItemRecord
    {
        public int Position, Length;
        public string Name;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ItemRecord(int position, int length, string name)
        {
            Position = position; Length = length; Name = name;
        }
    }
}
