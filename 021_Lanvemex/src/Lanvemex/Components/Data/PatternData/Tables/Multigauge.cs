namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Multigauge mode.
    /// </summary>
    public enum Multigauge : byte
    {
        /// <summary>
        /// Automatic is 0 and is the default mode.
        /// </summary>
        Automatic = 0,
        MultiGaugeThick = 1,
        /// <summary>
        /// Multigauge switched off on a colour parameter row.
        /// </summary>
        No = 2,
    }
}
