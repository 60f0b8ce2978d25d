namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum YarnQualityUnit
    {
        /// <summary>
        /// === Nm ===
        /// </summary>
        NM = -1,
        /// <summary>
        /// == Tex ==
        /// </summary>
        TEX = 0x1,
        DTEX = 0x2,
        NEC = 3,
        NEW = 0x4,
        DEN = 0x5,
    }
}
