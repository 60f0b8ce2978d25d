using System.Windows;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Version of the NotifyIcon.
    /// </summary>
    public enum NotifyIconVersion
    {
        /// <summary>
        /// Windows 95.
        /// </summary>
        Win95 = 0,
        /// <summary>
        /// Windows 2000 to ME.
        /// </summary>
        Win2000 = 3,
        /// <summary>
        /// Vista.
        /// </summary>
        Vista = 4,
    }
}
