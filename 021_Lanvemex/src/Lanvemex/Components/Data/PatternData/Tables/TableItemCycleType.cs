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
        Comment = 8
    }
}
