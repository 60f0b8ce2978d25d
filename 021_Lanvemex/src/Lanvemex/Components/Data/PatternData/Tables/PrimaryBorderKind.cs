namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The border part of an old (version 1) second stitch length row's key (declared nowhere; only
    /// the member A's PVD reads, its value of this tree).
    /// </summary>
    internal enum PrimaryBorderKind : ushort
    {
        Right = 1,
    }
}
