using System;
using System.Diagnostics;
using System.IO;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Xunit;

namespace Lanvemex.Tests.Dialogs
{
    /// <summary>
    /// The options dialog's extended page, under a temporary data folder (the user's storage is
    /// taken from XDG_DATA_HOME); the registry value it stores is put back afterwards.
    /// </summary>
    public class OptionsTests : IDisposable
    {
        private readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string home = Path.Combine(Path.GetTempPath(), "lanvemex-options-" + Guid.NewGuid().ToString("N"));
        private readonly bool wasLoggingToFile = ApplicationSettings.Registry.IsLogTargetFile;

        public OptionsTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", this.home);
        }

        public void Dispose()
        {
            Log.DisableLogTargetFile();
            ApplicationSettings.Registry.IsLogTargetFile = this.wasLoggingToFile;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", this.dataHome);
            Directory.Delete(this.home, true);
        }

        // OK on the options dialog applies its pages: switching file logging on stores the setting,
        // which the page reads back, and the log's lines go to the file in the user's storage.
        [Fact]
        public void FileLoggingSwitchedOnInTheOptionsIsStoredAndWritesTheLogFile()
        {
            ApplicationSettings.Registry.IsLogTargetFile = false;
            var page = new ExtendedPageViewModel { IsLoggingToFile = true };
            page.ApplyData();

            Assert.True(new ExtendedPageViewModel().IsLoggingToFile);
            Log.Debug("options test line");
            Log.GetLogger().Flush();
            Log.DisableLogTargetFile();

            string file = Path.Combine(ApplicationSettings.Directories.LocalUserStorage, "Lanvemex.log");
            Assert.StartsWith(this.home, file);
            Assert.Contains("options test line", File.ReadAllText(file));
        }
    }
}
