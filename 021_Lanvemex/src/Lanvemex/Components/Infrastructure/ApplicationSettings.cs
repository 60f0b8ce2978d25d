using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Settings of the running application: its folders, the values kept in the registry of the
    /// current user, the configuration shared by its screens and the machine sizes last read.
    /// </summary>
    public static partial class ApplicationSettings
    {
        /// <summary>
        /// Gets the dispatcher of the user interface, or null when no WPF application runs (for
        /// example under test).
        /// </summary>
        public static Dispatcher UIDispatcher
        {
            get { return Application.Current?.Dispatcher; }
        }

        /// <summary>
        /// Gets or sets the number of pages of the machine data last loaded.
        /// </summary>
        public static int MachinePageCount { get; set; }

        /// <summary>
        /// Gets or sets the number of lines per page of the machine data last loaded.
        /// </summary>
        public static int MachineLineCount { get; set; }

        /// <summary>
        /// Gets or sets the stitches per centimetre of the machine data last loaded.
        /// </summary>
        public static int MachineStitchesPerCM { get; set; }

        /// <summary>
        /// Folders of the application. Every path ends with a separator, as callers append file
        /// names directly.
        /// </summary>
        public static class Directories
        {
            private const string Company = "Dalranix";
            private const string Product = "Lanvemex";
            private const string Version = "2.3.16.0";

            /// <summary>
            /// Gets the folder the application was installed into.
            /// </summary>
            public static string ApplicationDirectory
            {
                get { return AppDomain.CurrentDomain.BaseDirectory; }
            }

            /// <summary>
            /// Gets the folder of the data shared by all users (patch.dat and the like); the
            /// uninstaller removes it.
            /// </summary>
            public static string DataDirectory
            {
                get { return Combine(Environment.SpecialFolder.CommonApplicationData, Version); }
            }

            /// <summary>
            /// Gets the storage of the current user for this version; the uninstaller removes it.
            /// </summary>
            public static string LocalUserStorage
            {
                get { return Combine(Environment.SpecialFolder.LocalApplicationData, Version); }
            }

            /// <summary>
            /// Gets the folder of the technical processing workflows (Update.xml and the like), in
            /// the application's folder.
            /// </summary>
            public static string TechnicalWorkflowDirectory
            {
                get { return Path.Combine(ApplicationDirectory, "Workflows") + Path.DirectorySeparatorChar; }
            }

            /// <summary>
            /// Gets the storage of the current user that every version shares.
            /// </summary>
            public static string LocalUserStorageIndepended
            {
                get { return Combine(Environment.SpecialFolder.LocalApplicationData, string.Empty); }
            }

            /// <summary>
            /// Gets the program of the latest M1plus version installed, the default folder of the
            /// M1plus import. It is empty, as for a new user.
            /// </summary>
            public static string LatestM1plusVersion
            {
                get { return string.Empty; }
            }

            private static string Combine(Environment.SpecialFolder folder, string version)
            {
                string path = Path.Combine(Environment.GetFolderPath(folder), Company, Product, version);
                return path.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) ? path : path + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Values kept in the registry of the current user, under the key the other tools of the
        /// suite use.
        /// </summary>
        public static class Registry
        {
            private const string KeyName = @"Software\Dalranix\Lanvemex";

            /// <summary>
            /// Gets or sets the language of the user interface; the language of the system while
            /// none is stored.
            /// </summary>
            public static string CurrentLanguage
            {
                get { return GetValue(nameof(CurrentLanguage), CultureInfo.CurrentUICulture.Name); }
                set { SetValue(nameof(CurrentLanguage), value); }
            }

            /// <summary>
            /// Gets or sets whether the log is sent over UDP.
            /// </summary>
            public static bool IsLogTargetUpd
            {
                get { return bool.Parse(GetValue(nameof(IsLogTargetUpd), bool.FalseString)); }
                set { SetValue(nameof(IsLogTargetUpd), value.ToString()); }
            }

            /// <summary>
            /// Gets or sets whether the log is written to a file.
            /// </summary>
            public static bool IsLogTargetFile
            {
                get { return bool.Parse(GetValue(nameof(IsLogTargetFile), bool.FalseString)); }
                set { SetValue(nameof(IsLogTargetFile), value.ToString()); }
            }

            private static string GetValue(string name, string defaultValue)
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyName))
                {
                    return key?.GetValue(name) as string ?? defaultValue;
                }
            }

            private static void SetValue(string name, string value)
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyName))
                {
                    key.SetValue(name, value);
                }
            }
        }

        /// <summary>
        /// Configuration shared by the screens of the running application.
        /// </summary>
        public static class ApplicationConfiguration
        {
            /// <summary>
            /// Gets or sets whether data objects raise their change events; callers switch it off
            /// around bulk changes and restore the previous value afterwards.
            /// </summary>
            public static bool IsDataChangeEventEnabled { get; set; } = true;

            /// <summary>
            /// Gets or sets the coins left on the smart card; none until a card was read.
            /// </summary>
            public static int CurrentCoins { get; set; }

            /// <summary>
            /// Gets or sets the coins of a full load of the card, the top of the credit display; none
            /// until a load sets it.
            /// </summary>
            public static int BigLoadCoins { get; set; }

            /// <summary>
            /// Gets the oldest version (major, minor) of the tools that the licence lets run. No
            /// licence is read here, so it names no version: none of the tools is new enough.
            /// </summary>
            public static int OldestRunableMajorVersion { get; } = int.MaxValue;

            public static int OldestRunableMinorVersion { get; } = int.MaxValue;

            /// <summary>
            /// Gets or sets the splash screen shown while the application starts; null when none
            /// is shown.
            /// </summary>
            public static SplashScreen Splashscreen { get; set; }

            /// <summary>
            /// Shows or closes the splash screen, if one is set.
            /// </summary>
            public static void SetSplashscreen(bool isVisible)
            {
                if (Splashscreen == null)
                {
                    return;
                }

                if (isVisible)
                {
                    Splashscreen.Show(false);
                }
                else
                {
                    Splashscreen.Close(TimeSpan.Zero);
                }
            }

            /// <summary>
            /// Gets the host of the server that the prepared software update is downloaded from.
            /// </summary>
            public static string UpdateHost { get; private set; }

            /// <summary>
            /// Prepares the software update from the given server host.
            /// </summary>
            public static void PrepareUpdate(string host)
            {
                UpdateHost = host;
            }
        }

        /// <summary>
        /// Settings of the current user; a new user has none set.
        /// </summary>
        public static class UserConfiguration
        {
            /// <summary>
            /// Gets or sets whether files on a server are downloaded over SSL, with the credentials
            /// below.
            /// </summary>
            public static bool IsInetUseSSL { get; set; }

            /// <summary>
            /// Gets or sets the user name for the server.
            /// </summary>
            public static string InetUsername { get; set; } = string.Empty;

            /// <summary>
            /// Gets or sets the password for the server.
            /// </summary>
            public static string InetPassword { get; set; } = string.Empty;
        }
    }
}
