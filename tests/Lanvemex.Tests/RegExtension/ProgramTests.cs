/*
 * Runs the private static modes of the installer helper's Program class by reflection, each test
 * inside its own temporary directory. The constructor creates that directory and points
 * XDG_DATA_HOME into it. Dispose restores the previous value and deletes the directory, so nothing
 * a mode writes outlives the test. The repair and uninstall tests create files first and assert
 * afterwards which are gone. The smartcard test checks the current user's registry, and the
 * default-mode test starts the built executable through xvfb-run and mono and reads its combined
 * output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Lanvemex.Components.Infrastructure;
using Microsoft.Win32;
using Xunit;

namespace Lanvemex.Tests.RegExtension
{
    /// <summary>
    /// The modes of the installer helper, under a temporary home (the user's data folder is taken from XDG_DATA_HOME).
    /// Main shows its waiting window first, which needs a display: the modes are called as Main calls them,
    /// and the default mode runs as its own process under Xvfb.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance, so repeated or parallel runs never share a directory.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "RegExtensionTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites the variable, so Dispose can restore it, null
        /// included.
        /// </summary>
        private readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public ProgramTests()
        {
            Directory.CreateDirectory(this.home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(this.home, "share"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", this.dataHome);
            Directory.Delete(this.home, true);
        }

        /// <summary>
        /// Invokes a parameterless private static method by name and returns its result; a misspelt
        /// mode makes GetMethod return null, and the Invoke call then throws.
        /// </summary>
        private static object Call(string mode)
        {
            return typeof(global::RegExtension.Program).GetMethod(mode, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void RepairDeletesTheMonitorSettingsAndTheirBackups()
        {
            string storage = ApplicationSettings.Directories.LocalUserStorage;
            Directory.CreateDirectory(storage);
            // Plain concatenation, so LocalUserStorage must end with a separator for these files
            // to land inside it.
            string settings = storage + "MonitorSettings.xml";
            string backup = storage + "MonitorSettings_backup.xml";
            File.WriteAllText(settings, "<settings />");
            File.WriteAllText(backup, "<settings />");

            Call("Repair");

            Assert.False(File.Exists(settings));
            Assert.False(File.Exists(backup));
        }

        [Fact]
        public void UninstallRemovesTheVersionsFoldersAndUpdateIniButKeepsTheSharedFolder()
        {
            Directory.CreateDirectory(ApplicationSettings.Directories.DataDirectory);
            Directory.CreateDirectory(ApplicationSettings.Directories.LocalUserStorage + "Layouts");
            string updateIni = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Dalranix\\TELROZO\\2.3.16\\update.ini";
            string updateFolder = Path.GetDirectoryName(updateIni);
            // GetDirectoryName returns an empty string when the path holds no separator it
            // recognises, and Directory.CreateDirectory throws on an empty path, hence this length
            // check.
            if (updateFolder.Length != 0)
            {
                Directory.CreateDirectory(updateFolder);
            }
            File.WriteAllText(updateIni, "[update]");

            Call("Uninstall");

            Assert.False(Directory.Exists(ApplicationSettings.Directories.DataDirectory));
            Assert.False(Directory.Exists(ApplicationSettings.Directories.LocalUserStorage));
            Assert.False(File.Exists(updateIni));
            // The LocalUserStorageIndepended folder must still exist after uninstall, although
            // LocalUserStorage and DataDirectory are deleted.
            Assert.True(Directory.Exists(ApplicationSettings.Directories.LocalUserStorageIndepended));
        }

        [Fact]
        public void SmartcardCheckWithoutReaderFindsNoCardAndStoresNoSerialNumber()
        {
            // With no reader present the check returns false and must write nothing under the
            // registry key below.
            Assert.False((bool)Call("IsLanvemexSmartcard"));

            using (RegistryKey storage = Registry.CurrentUser.OpenSubKey("Software\\Dalranix\\Lanvemex\\Storage"))
            {
                // OpenSubKey returns null when the key is absent, and the null-conditional treats
                // that the same as a missing value.
                Assert.Null(storage?.GetValue("SerialNr"));
            }
        }

        [Fact]
        public void DefaultModeWithoutRegasmEndsWhenRegasmCannotStart()
        {
            // With -a, xvfb-run picks a free display number, so the waiting window can open
            // without a real display.
            ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a mono RegExtension.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            // HOME is pointed at the temporary directory, so paths the child builds from it fall
            // inside the folder that Dispose deletes.
            start.EnvironmentVariables["HOME"] = this.home;
            using (Process process = Process.Start(start))
            {
                // Both streams are read in full before WaitForExit, and the checks below search
                // their joined text for the exception name and regasm.exe.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();

                Assert.NotEqual(0, process.ExitCode);
                Assert.Contains("Win32Exception", output);
                Assert.Contains("regasm.exe", output);
            }
        }
    }
}
