namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Type of a reclaiming table item.
    /// </summary>
    public enum TableItemReclaimingType : byte
    {
        /// <summary>
        /// Undefined is 0, so an unset item type is explicitly undefined.
        /// </summary>
        Undefined = 0,
        Direct = 1,
        Index = 2,
    }
}
