namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Ypi node properties; the comment above each member gives its code, short name and byte size
    /// as one table entry.
    /// </summary>
    public enum TableItemRefNodeYpiProperties
    {
        RegionKey,
        Description,
        // { 0x0673, S_DYP, "Eingriffbreite" }, 1 byte+
        EngagingWidthLeft,
        // { 0x0674, S_DYP_, "Eingriffbreite" }, 1 byte+
        EngagingWidthRight,
        // { 0x0811, S_S0L, "HöhenOffset nach Links" }, 1 byte+
        HeightOffsetToLeft,
        // { 0x0812, S_S0R, "HöhenOffset nach Rechts" }, 1 byte+
        HeightOffsetToRight,
    }
}
