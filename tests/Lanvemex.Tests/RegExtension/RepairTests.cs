using System.IO;
using System.Reflection;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.RegExtension
{
    public class RepairTests
    {
        [Fact]
        public void RepairDeletesTheMonitorSettingsAndTheirBackups()
        {
            string storage = ApplicationSettings.Directories.LocalUserStorage;
            Directory.CreateDirectory(storage);
            string settings = storage + "MonitorSettings.xml";
            string backup = storage + "MonitorSettings_backup.xml";
            File.WriteAllText(settings, "<settings />");
            File.WriteAllText(backup, "<settings />");

            // "REP" mode of the installer helper; Main shows its waiting window first, which needs a display.
            typeof(global::RegExtension.Program).GetMethod("Repair", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.False(File.Exists(settings));
            Assert.False(File.Exists(backup));
        }
    }
}
