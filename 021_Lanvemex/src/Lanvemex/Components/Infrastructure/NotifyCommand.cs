namespace Lanvemex.Components.Infrastructure
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum NotifyCommand
    {
        /// <summary>
        /// Numeric command codes for the tray icon call; the values must stay as they are.
        /// </summary>
        Add = 0x00000000,
        Modify = 0x00000001,
        Delete = 0x00000002,
        SetFocus = 0x00000003,
        SetVersion = 0x00000004,
    }
}
