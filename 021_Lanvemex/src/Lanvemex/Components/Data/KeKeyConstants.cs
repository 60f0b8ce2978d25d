namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The bits of a knitting element key that KeKeyExtension reads its source region from: the
    /// top three bits, above the low thirteen that hold the element's own key (as SourceRegion lays
    /// its field out in the needle data): the section bit (0x8000), the partition bit (0x4000) and
    /// the partition set bit (0x2000).
    /// </summary>
    internal static class mKeKeyConstants
    {
        public const ushort KeType = 0x8000;

        public const ushort PartitionMask = 0x4000;

        public const ushort PartitionSetMask = 0x2000;
    }

    /// <summary>The section of a knitting element key (its KeType bit); Below holds the corner regions.</summary>
    internal enum KeSections : ushort
    {
        Below = 0x8000,
    }

    /// <summary>The partition of a knitting element key (its PartitionMask bit); the first has the bit clear.</summary>
    internal enum Partitions : ushort
    {
        First = 0x0000,
    }

    /// <summary>The partition set of a knitting element key (its PartitionSetMask bit); the first has the bit clear.</summary>
    internal enum PartitionSet : ushort
    {
        Set1 = 0x0000,
    }
}
