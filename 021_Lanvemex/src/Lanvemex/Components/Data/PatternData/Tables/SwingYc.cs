namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Swing of the yarn carrier.
    /// </summary>
    public enum SwingYc : byte
    {
        /// <summary>
        /// Automatic is 0 and is the default swing. Not means no swing.
        /// </summary>
        Automatic = 0,
        LeftAndRight = 1,
        Not = 2,
        Left = 3,
        Right = 4,
    }
}
