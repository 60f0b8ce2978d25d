using System.IO;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.ViewModelFactory;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class ImportDxfTests
    {
        // The main window's DXF import, resolved through the binding as its open resolves it: a
        // file whose only block holds no line, polyline or point gives no piece, so the import is
        // refused and no shape data is made.
        [Fact]
        public void AFileWithoutAPieceIsRefused()
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "$BPOINT", "", "", "", "", "", "$PIECE_NAME: FRONT", "", "", "$EPOINT", "", "" });
            IShapeDataViewModel shapeData = null;

            var imported = DependencyInjectionFactory.GetInstance<IImportDxf>().ImportDxfAama(ref shapeData, file, out var error);

            File.Delete(file);
            Assert.False(imported);
            Assert.Null(shapeData);
            Assert.Equal(string.Empty, error);
        }
    }
}
