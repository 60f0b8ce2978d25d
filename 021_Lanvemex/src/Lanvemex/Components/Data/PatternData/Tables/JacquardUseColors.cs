namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Jacquard use of colors.
    /// </summary>
    public enum JacquardUseColors : byte
    {
        /// <summary>
        /// Similar is 0 and is therefore the default of an unset field. The underlying type is
        /// byte, so values must stay within 0-255.
        /// </summary>
        Similar = 0,
        MinimumPerRow = 1,
        Suited = 2,
        UseAnyColor = 4,
        UseJacquardColor = 5
    }
}
