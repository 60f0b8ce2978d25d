/*
 * Maps a 16-bit key to one of eight source regions by testing three masked fields in turn: the
 * section type, the partition and the partition set.
 */
namespace Lanvemex.Components.Data
{
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.State;

    public static class KeKeyExtension
    {
        public static SourceRegion GetSourceRegion(this FKey16 key)
        {
            // A Below section yields the four corner regions; every other section value falls to
            // the else branch and yields Left, Right, Lower or Upper.
            if ((key.Key & mKeKeyConstants.KeType) == (ushort)KeSections.Below)
            {
                if ((key.Key & mKeKeyConstants.PartitionMask) == (ushort)Partitions.First)
                {
                    // For example Below, First and Set1 give LowerLeft, while Below, First and any
                    // other set give UpperLeft.
                    if ((key.Key & mKeKeyConstants.PartitionSetMask) == (ushort)PartitionSet.Set1)
                    { return SourceRegion.LowerLeft; }
                    else
                    { return SourceRegion.UpperLeft; }
                }
                else if ((key.Key & mKeKeyConstants.PartitionSetMask) == (ushort)PartitionSet.Set1)
                { return SourceRegion.LowerRight; }
                else
                { return SourceRegion.UpperRight; }
            }
            else
            {
                if ((key.Key & mKeKeyConstants.PartitionMask) == (ushort)Partitions.First)
                {
                    if ((key.Key & mKeKeyConstants.PartitionSetMask) == (ushort)PartitionSet.Set1)
                    { return SourceRegion.Left; }
                    else
                    { return SourceRegion.Right; }
                }
                else if ((key.Key & mKeKeyConstants.PartitionSetMask) == (ushort)PartitionSet.Set1)
                { return SourceRegion.Lower; }
                else
                { return SourceRegion.Upper; }
            }
        }
    }
}
