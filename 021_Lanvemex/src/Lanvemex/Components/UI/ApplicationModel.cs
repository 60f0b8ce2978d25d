using System;
using System.Linq;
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

        /// <summary>
        /// Gets the switches the application was started with, as read by StartupArguments.
        /// </summary>
        public static StartOptions StartOptions
        {
            get { return Enum.GetValues(typeof(StartOptions)).Cast<StartOptions>().Where(StartupArguments.IsOption).Aggregate((StartOptions)0, (all, option) => all | option); }
        }

        /// <summary>
        /// Gets or sets the configuration number of a PxdnUas PC; int.MinValue stands for a PC
        /// outside a PxdnUas set-up.
        /// </summary>
        public static int PxdnUasConfiguration { get; set; } = int.MinValue;

        /// <summary>
        /// Gets or sets whether the start recovers the documents of a session that ended in a
        /// failure.
        /// </summary>
        public static bool IsRecoveryRequested { get; set; }

        /// <summary>
        /// Closes the splash screen before a dialog shows. The start shows none of its own (App.xaml
        /// names no splash screen), so there is none to close.
        /// </summary>
        public static void CloseSplashScreen()
        {
        }
    }
}
