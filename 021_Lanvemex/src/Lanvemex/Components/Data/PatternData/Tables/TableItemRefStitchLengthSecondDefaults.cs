namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The value a new second stitch length item's main node (A's TableItemRefStitchLengthSecond) starts with, so that its
    /// GetValue has a fallback: 0.
    /// </summary>
    internal static class TableItemRefStitchLengthSecondDefaults
    {
        public const short VALUE = 0;
    }

    /// <summary>
    /// The border part of an old second stitch length key (A's TableItemRefStitchLengthSecond reads it from the key's top
    /// four bits).
    /// </summary>
    internal enum PrimaryBorderKind : ushort
    {
        Right
    }
}
