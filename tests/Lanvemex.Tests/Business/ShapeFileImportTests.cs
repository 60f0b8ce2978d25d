using System;
using System.IO;
using Lanvemex.Components.Business.Importers;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class ShapeFileImportTests
    {
        // The main window's OpenM1PlusShapeFile and 010's import dialog take the M1plus .shp importer
        // from the factory. The importer (A.ImportSHP) reads the GUIDs of its element id maps (and the name
        // of the file encoding) from the hidden string pool as its type is set up, so the import
        // stops there, before it reads any file: neither a shape file nor a file that isn't one
        // gets to its reader.
        [Fact]
        public void TheShapeFileImporterStopsAtItsHiddenIdMaps()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "not a shape file");
            try
            {
                Exception error = Record.Exception(() => DependencyInjectionFactory.GetInstance<IImportSHP>().GetStitchDensityValues(file, 1000d, out _, out _));
                while (error.InnerException != null)
                {
                    error = error.InnerException;
                }

                Assert.IsType<NullReferenceException>(error);
                Assert.Contains("StringTable.Get", error.StackTrace);
                Assert.Contains("A.ImportSHP..cctor", error.StackTrace);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
