using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The parent shape and the sizes' minimum single shape count that the localizer keeps.
    /// </summary>
    internal sealed partial class ShapeData
    {
        private IShapeData _parentShape;

        public IShapeData ParentShape() => _parentShape;

        public void SetParentShape(IShapeData parentShape) => _parentShape = parentShape;

        public void UpdateMinSingleLengthCount()
        {
            var minCount = _shapeSizes.Count == 0 ? 0 : ShapeSizes.Min(size => size.SingleShapes.Count());
            foreach (var shapeSize in ShapeSizes) { shapeSize.SetSingleShapeMinLengthCount(minCount); }
        }
    }
}
