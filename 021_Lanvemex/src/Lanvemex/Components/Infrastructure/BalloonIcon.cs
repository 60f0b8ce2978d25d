namespace Lanvemex.Components.Infrastructure
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum BalloonIcon
    {
        /// <summary>
        /// Same values as the icon part of BalloonFlags.
        /// </summary>
        None = 0,
        Info = 1,
        Warning = 2,
        Error = 3,
    }
}
