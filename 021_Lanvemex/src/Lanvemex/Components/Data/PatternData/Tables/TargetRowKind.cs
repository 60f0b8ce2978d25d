 namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum TargetRowKind : byte
    {
        /// <summary>
        /// Explicit byte values: All 0, Last 1, Specific 2.
        /// </summary>
        All = 0,
        Last = 1,
        Specific = 2,
        SubGroup = 3,
    }
}
