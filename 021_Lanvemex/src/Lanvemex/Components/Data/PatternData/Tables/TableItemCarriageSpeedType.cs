namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Type of a carriage speed table item.
    /// </summary>
    public enum TableItemCarriageSpeedType : byte
    {
        /// <summary>
        /// MSEC0 and MSEC1 are item types that match the MSEC0 and MSEC1 properties of
        /// ITableRefCarriageSpeed.
        /// </summary>
        Undefined = 0,
        Direct = 1,
        Index = 2,
        MSEC0 = 3,
        MSEC1 = 4,
        /// <summary>
        /// Predefined items numbered among themselves (the carriage speed table's sort index).
        /// </summary>
        PredefinedGeneric,
    }
}
