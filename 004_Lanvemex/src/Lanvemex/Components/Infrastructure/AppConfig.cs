using System.IO;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// The programs of the suite that ProcessStarter starts, each named after the member that gives
    /// it. The main application (MelnoroUI) is built with this library; the other programs are not
    /// part of it, and starting one that is not there fails. They are looked for in the application
    /// directory: the tools that come in one build per language in the sub-folder of that language
    /// (for example "de-DE"), the log viewer and the smart-card check in the service folder.
    /// </summary>
    internal static class AppConfig
    {
        public static string MelnoroAppNameExt => InApplicationDirectory("MelnoroUI.exe");

        public static string KeExplorerAppName => InApplicationDirectory("KeExplorer.exe");

        public static string SintralEditorAppName => InApplicationDirectory("SintralEditor.exe");

        public static string ImageImportPath => InApplicationDirectory("ImageImport.exe");

        public static string UpdaterAppName => InApplicationDirectory("Updater.exe");

        public static string SetupEdit2AppName => InApplicationDirectory("SetupEdit2.exe");

        /// <summary>
        /// The service folder, without a separator at its end: callers add one before the name of
        /// a program in it.
        /// </summary>
        public static string ServiceLanvemexPathName => InApplicationDirectory("ServiceLanvemex");

        public static string LogViewerAppName => "LogViewer.exe";

        public static string SmartCardCheckName => "SmartCardCheck.exe";

        public static string SintralCheckAppName(string language) => InApplicationDirectory(language, "SintralCheck.exe");

        public static string SetupEditorAppName(string language) => InApplicationDirectory(language, "SetupEditor.exe");

        public static string OrderAppName(string language) => InApplicationDirectory(language, "Order.exe");

        public static string SequenceEditorAppName(string language) => InApplicationDirectory(language, "SequenceEditor.exe");

        public static string SequenceListEditorAppName(string language) => InApplicationDirectory(language, "SequenceListEditor.exe");

        private static string InApplicationDirectory(params string[] names)
        {
            return Path.Combine(ApplicationSettings.Directories.ApplicationDirectory, Path.Combine(names));
        }
    }
}
