/*
 * Runs the update service end to end against a temporary folder that stands in for the download
 * server through file URLs. The constructor creates the folder. UpdateFor writes a setup file and
 * an update description there, stores a per-user registry value pointing at that description, and
 * then resolves IUpdate. The tests load the description and download the setup, waiting on the
 * DownloadProgressCompleted event. Dispose removes the registry value and the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Presentation;
using Microsoft.Win32;
using Xunit;

namespace Lanvemex.Tests.Business
{
    // The update dialog resolves IUpdate and reads the update description from the server named in
    // the application's arguments; here the "server" is a folder of this machine (file URLs).
    public class UpdatetoolTests : IDisposable
    {
        private const string ApplicationsKey = @"Software\Dalranix\Applications";
        /// <summary>
        /// A new GUID for each test instance keeps test runs from sharing or overwriting each
        /// other's files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "UpdatetoolTests" + Guid.NewGuid().ToString("N"));

        public UpdatetoolTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // DeleteValue with false does not throw when the value is missing, so cleanup also
            // succeeds when a test failed before UpdateFor wrote it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationsKey))
                key.DeleteValue(AppInformation.AssemblyName, false);
            Directory.Delete(folder, true);
        }

        private IUpdate UpdateFor(string serverFilename)
        {
            string setup = Path.Combine(folder, "setup.bin");
            File.WriteAllText(setup, "setup");
            string info = Path.Combine(folder, "update.txt");
            // The description mixes the formats the reader must handle: a quoted value with spaces
            // around '=', numbered Description keys that come back as two descriptions in order,
            // and Flags split at ';' into Critical and Quiet.
            File.WriteAllLines(info, new[]
            {
                "ApplicationName = 'Lanvemex'", "ProductVersion=9.1.2", "ReleaseDate=2026-3-4",
                "Description=First", "Description1=Second", "Flags=Critical;Quiet",
                "ServerFilename=" + serverFilename, "UrlInetServer=" + new Uri(setup).AbsoluteUri,
            });
            // The multi-string value, named after the assembly, gives the application name, the
            // file URL of the description and a downloads folder path that ends in a directory
            // separator.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationsKey))
                key.SetValue(AppInformation.AssemblyName, new[]
                {
                    "ApplicationName=Lanvemex", "UrlInetServer=" + new Uri(info).AbsoluteUri,
                    "DownloadsFolder=" + Path.Combine(folder, "downloads") + Path.DirectorySeparatorChar,
                }, RegistryValueKind.MultiString);
            return DependencyInjectionFactory.GetInstance<IUpdate>();
        }

        /// <summary>
        /// Blocks until the completion event reports or 20 seconds pass; a timeout leaves succeeded
        /// null, so the method returns false.
        /// </summary>
        private static bool Download(IUpdate update)
        {
            bool? succeeded = null;
            using (var done = new ManualResetEventSlim())
            {
                update.DownloadProgressCompleted += (s, e) => { succeeded = e.Argument; done.Set(); };
                update.Download();
                done.Wait(TimeSpan.FromSeconds(20));
            }
            return succeeded == true;
        }

        [Fact]
        public void TheUpdateDescriptionIsReadAndTheSetupDownloaded()
        {
            IUpdate update = UpdateFor("setup-9.1.2.exe");
            Assert.Equal("Lanvemex", update.ApplicationName);

            IUpdateInformation information = update.LoadUpdateInformationFromInet();
            Assert.Equal("9.1.2", information.ProductVersion);
            Assert.Equal("Lanvemex", information.ApplicationName);
            Assert.Equal(new DateTime(2026, 3, 4), information.ReleaseDate);
            Assert.Equal(new[] { "First", "Second" }, information.Descriptions.ToArray());
            Assert.Equal(new[] { "Critical", "Quiet" }, information.Flags);

            // With UseInetServer on, the downloaded file is expected to hold setup.bin's content
            // and to be saved under ServerFilename in DownloadsFolder.
            update.UseInetServer = true;
            Assert.True(Download(update));
            Assert.Equal("setup", File.ReadAllText(Path.Combine(folder, "downloads", "setup-9.1.2.exe")));
        }

        [Fact]
        public void ADownloadWhoseServerFileNameIsAPathIsNotStarted()
        {
            // A ServerFilename containing a parent-folder step must not lead to any download.
            IUpdate update = UpdateFor("../outside.exe");
            update.LoadUpdateInformationFromInet();
            update.UseInetServer = true;

            // There is no wait on the completion event here; the test only checks that the
            // downloads folder was never created.
            update.Download();
            Assert.False(Directory.Exists(Path.Combine(folder, "downloads")));
        }
    }
}
