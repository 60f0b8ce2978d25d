/*
 * Feeds a damaged setup file and an unusable archive to the internal setup loader, checking its
 * result each time. Each test instance works in its own temporary folder, which the constructor
 * creates and Dispose deletes along with everything in it. The Load helper also checks that Import
 * fails after such a load.
 */
using System;
using System.IO;
using Ionic.Zip;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    // A setup file (.vse/.zip archive holding a .tds text setup) is refused through the loader's own results: a file
    // that isn't an archive, and an archive without a text setup.
    public class SetupFileTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the name keeps one test's files apart from every other test's.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "setup-" + Guid.NewGuid().ToString("N"));

        public SetupFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Deletes recursively, because the archives written by the test are still inside the
            // folder.
            Directory.Delete(folder, true);
        }

        private static ImportSetupResult Load(string file)
        {
            // The loader's only constructor argument is passed as null.
            var setup = (IImportSetupFile)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("Lanvemex.Vision.VisionSetupFile", true), new object[] { null });
            var result = (ImportSetupResult)setup.GetType().GetMethod("Load").Invoke(setup, new object[] { file, SetupType.Binary });
            // After a refused load, Import returns false, even with no table kinds given.
            Assert.False(setup.Import(new TableKind[0], null));
            return result;
        }

        private string Archive(string entry)
        {
            // The archive file takes the entry's name with ".vse" added, and holds that single
            // entry with the text "setup".
            string file = Path.Combine(folder, entry + ".vse");
            using (var zip = new ZipFile())
            {
                zip.AddEntry(entry, "setup");
                zip.Save(file);
            }
            return file;
        }

        [Fact]
        public void ADamagedOrUnknownSetupIsRefused()
        {
            string notArchive = Path.Combine(folder, "plain.vse");
            File.WriteAllText(notArchive, "not an archive");

            Assert.Equal(ImportSetupResult.InvalidFormat, Load(notArchive));
            // An archive that is readable but whose only entry is a .txt file gets the same
            // InvalidFormat result as plain text.
            Assert.Equal(ImportSetupResult.InvalidFormat, Load(Archive("notes.txt")));
        }
    }
}
