/*
 * Byte-backed knit-out direction choices; Automatic is zero, so an unset value reads as Automatic.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Knit out direction.
    /// </summary>
    public enum KnitOutDirection : byte
    {
        Automatic = 0,
        ToLeft = 1,
        ToRight = 2,
        ToPosition = 3,
        NoAction = 4,
    }
}
