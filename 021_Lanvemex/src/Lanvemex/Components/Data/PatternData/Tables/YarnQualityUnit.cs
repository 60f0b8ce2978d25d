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

        /// <summary>
        /// The yarn weight units of a yarn's label (<see cref="ITableItemRefYarn.WeightUnit"/>): the
        /// label per weight, which the single shape business turns into metres per gram.
        /// </summary>
        DpG = 6,
        MG = 7,
        TexG = 8,
        YdG = 9,
        NeG = 10,
        NmG = 11,
    }
}
