namespace Lanvemex.Components.Infrastructure
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum IconState
    {
        /// <summary>
        /// Hidden is the single state bit.
        /// </summary>
        Visible = 0x00000000,
        Hidden = 0x00000001,
    }
}
