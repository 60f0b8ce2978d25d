/*
 * Byte-backed linking targets; zero is ToNothing, so an unset value links nothing.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Linking kind.
    /// </summary>
    public enum LinkingKind : byte
    {
        ToNothing = 0,
        ToFabricPiece = 1,
        ToShapeLine = 2,
        ToGradingPointType = 3,
    }
}
