using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Lanvemex.Config;
using Xunit;

namespace Lanvemex.Tests.Start
{
    /// <summary>
    /// The main start's choice, with no file given, to show the file view (the start page) or not, under a
    /// temporary data folder (the user's storage is taken from XDG_DATA_HOME).
    /// </summary>
    public class FileViewChoiceTests : IDisposable
    {
        private readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string home = Path.Combine(Path.GetTempPath(), "lanvemex-start-" + Guid.NewGuid().ToString("N"));

        public FileViewChoiceTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", this.home);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", this.dataHome);
            Directory.Delete(this.home, true);
        }

        private static bool HidesFileView()
        {
            MethodInfo method = typeof(AppSettings).Assembly.GetType("Lanvemex.UserInformation")
                .GetMethod("GetHideFileViewDialog", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)method.Invoke(null, new object[] { null });
        }

        // The start makes the settings file of a new user, who sees the file view; a user who chose to hide it
        // in the settings file doesn't.
        [Fact]
        public void ANewUserSeesTheFileViewAndAUserWhoChoseToHideItDoesNot()
        {
            Assert.True(AppSettings.InitializeSettingsFile(out string fileName));
            Assert.StartsWith(this.home, fileName);
            Assert.False(HidesFileView());

            XElement settings = XElement.Load(fileName);
            settings.Add(new XElement("Setting", new XAttribute("Key", "General.HideFileViewDialog"), new XAttribute("Value", bool.TrueString)));
            settings.Save(fileName);
            AppSettings.InitializeSettingsFile(out fileName);
            Assert.True(HidesFileView());
        }
    }
}
