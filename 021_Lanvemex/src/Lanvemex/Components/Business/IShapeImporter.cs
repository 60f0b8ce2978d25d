using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The importer of shapes into a fabric piece (IShaping.ShapeImporter). The shape file import
    /// hands it the shape data it built and the view model of the new fabric piece.
    /// </summary>
    public interface IShapeImporter
    {
        /// <summary>
        /// Takes the single shapes of the shape data into the fabric piece.
        /// </summary>
        void ImportShapes(IShapeData shapeData, ITableItemFabricPieceViewModel fabricPiece);
    }
}
