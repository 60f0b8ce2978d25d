using System.Windows;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// State of the running application process, set by the application while it starts.
    /// </summary>
    public static class ApplicationModel
    {
        /// <summary>
        /// Gets or sets which program of the suite runs in this process.
        /// </summary>
        public static ApplicationKind ApplicationKind { get; set; }

        /// <summary>
        /// Gets or sets the application object of this process.
        /// </summary>
        public static Application TheApp { get; set; }

        /// <summary>
        /// Gets or sets whether the application is still starting; it is cleared once the start
        /// is complete.
        /// </summary>
        public static bool AppIsStarting { get; set; }
    }
}
