/*
 * Checks the pattern element shell info tip provider: it reads a meta block from the Data entry of
 * a zip file and shows its fields, and it registers and unregisters itself in the registry under
 * the shellex key of .spef files. The extern alias lets the test reach the shell extension
 * assembly's types by their own namespace.
 */
extern alias ExplorerExtensions;

using System;
using System.IO;
using Ionic.Zip;
using ExplorerExtensions::Lanvemex.Components.Business.ExplorerExtensions;
using Lanvemex.Components.Data.PatternData;
using Microsoft.Win32;
using Xunit;

namespace Lanvemex.Tests.ExplorerExtensions
{
    public class InfoTipProviderTests
    {
        [Fact]
        public void ThePatternElementInfoTipShowsTheCompanyAndUserOfTheMetaBlockInTheDataEntry()
        {
            var meta = new FileMetaBlock.PatternElementMetaBlock { Company = "Knitwear Ltd", LastProcessor = "anna" };
            var stream = new MemoryStream();
            meta.Save(stream);
            var path = Path.GetTempFileName();
            try
            {
                using (var zip = new ZipFile())
                {
                    // The provider reads the meta block from the entry named Data, so the block is
                    // packed under that name.
                    zip.AddEntry("Data", stream.ToArray());
                    zip.Save(path);
                }
                var provider = new PatternElementInfoTipProvider();
                provider.Load(path, 0);

                string tip = provider.GetInfoTip(0);

                // Only the colon and value are checked, so the label text in front of each value
                // can change without breaking the test.
                Assert.Contains(": Knitwear Ltd", tip);
                Assert.Contains(": anna", tip);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ThePatternElementInfoTipIsRegisteredForSpefFilesAndUnregistered()
        {
            var type = typeof(PatternElementInfoTipProvider);
            // The backslash-separated path is a subkey under HKEY_CLASSES_ROOT for the .spef
            // extension.
            string key = ".spef\\shellex\\{00021500-0000-0000-c000-000000000046}";

            // This writes to the real registry of the machine running the test, and Unregister
            // removes it again.
            PatternElementInfoTipProvider.Register(type);
            using (var registered = Registry.ClassesRoot.OpenSubKey(key))
            {
                // GetValue(null) reads the key's default value, which must be the provider's class
                // GUID in braces, the "B" format.
                Assert.Equal(type.GUID.ToString("B"), registered.GetValue(null));
            }

            PatternElementInfoTipProvider.Unregister(type);
            Assert.Null(Registry.ClassesRoot.OpenSubKey(key));
        }
    }
}
