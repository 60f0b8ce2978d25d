/*
 * Byte-backed knitting row placement choices; an unset value is zero, which is Automatic.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Knitting row placement.
    /// </summary>
    public enum KnittingRowPlacement : byte
    {
        Automatic = 0,
        TechnicalRow = 1,
        PatternRow = 2,
        SameRow = 3,
        ExtraRow = 4,
    }
}
