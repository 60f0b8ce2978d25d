using System;
using System.IO;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Where the programs that ProcessStarter starts are found: the application folder, and in it
    /// a folder per language for the tools that come in one build per language.
    /// </summary>
    public static class AppConfig
    {
        private static readonly string ApplicationDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        /// <summary>
        /// The folder of the service programs, without a closing separator (callers add it).
        /// </summary>
        public static string ServiceLanvemexPathName => ApplicationDirectory;

        public static string MelnoroAppNameExt => Path.Combine(ApplicationDirectory, "MelnoroUI.exe");

        public static string UpdaterAppName => Path.Combine(ApplicationDirectory, "Updater.exe");

        public static string KeExplorerAppName => Path.Combine(ApplicationDirectory, "KeExplorer.exe");

        public static string SintralEditorAppName => Path.Combine(ApplicationDirectory, "SintralEditor.exe");

        public static string SetupEdit2AppName => Path.Combine(ApplicationDirectory, "SetupEdit2.exe");

        public static string ImageImportPath => Path.Combine(ApplicationDirectory, "ImageImport.exe");

        public static string LogViewerAppName => "LogViewer.exe";

        public static string SmartCardCheckName => "SmartCardCheck.exe";

        public static string SintralCheckAppName(string language) => Path.Combine(ApplicationDirectory, language, "SintralCheck.exe");

        public static string SetupEditorAppName(string language) => Path.Combine(ApplicationDirectory, language, "SetupEditor.exe");

        public static string OrderAppName(string language) => Path.Combine(ApplicationDirectory, language, "Order.exe");

        public static string SequenceEditorAppName(string language) => Path.Combine(ApplicationDirectory, language, "SequenceEditor.exe");

        public static string SequenceListEditorAppName(string language) => Path.Combine(ApplicationDirectory, language, "SequenceListEditor.exe");
    }
}
