using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The importer of shapes into a fabric piece that the shaping hub hands out
    /// (IShaping.ShapeImporter), as the .shp import calls it. The import's work stands in the
    /// hub's fabric piece business (<see
    /// cref="IFabricPieceBusiness.CreateShpImportFabricPiece"/>), to which it hands on.
    /// </summary>
    internal sealed class ShapeImporter : IShapeImporter
    {
        private readonly IShaping owner;

        public ShapeImporter(IShaping owner)
        {
            this.owner = owner;
        }

        public void ImportShapes(IShapeData shapeData, ITableItemFabricPieceViewModel fabricPiece)
        {
            this.owner.FabricPieceBusiness.CreateShpImportFabricPiece(shapeData, fabricPiece);
        }
    }
}
