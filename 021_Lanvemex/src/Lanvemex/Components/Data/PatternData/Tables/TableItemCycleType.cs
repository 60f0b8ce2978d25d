namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Type of a cycle table item.
    /// </summary>
    public enum TableItemCycleType : byte
    {
        /// <summary>
        /// Undefined is 0, so an unset item type is explicitly undefined.
        /// </summary>
        Undefined = 0,
        Direct = 1,
        CycleSwitch = 2,
        Counter = 3,
        LineElement = 6,
        PointElement = 7,
        Comment = 8,
        // The kinds of the old (version 2.0.1) cycle rows that the cycle item reads from their key:
        // a subsystem-common key gives Indirect, a common key Common (added at free values).
        Indirect = 4,
        Common = 5,
        // The conventional and advancing cycles, which alone take a translation memory's
        // updates (at free values; no cycle is of these kinds).
        ConventionalCycle = 9,
        AdvancingCycle = 10,
    }
}
