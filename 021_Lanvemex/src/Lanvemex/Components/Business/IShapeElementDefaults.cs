using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The defaults of shape elements by type (IShaping.ElementDefaults). The shape file import
    /// reads the tension ratio of each additional element from it.
    /// </summary>
    public interface IShapeElementDefaults
    {
        /// <summary>
        /// The default tension ratio of an element of the type in the single shape.
        /// </summary>
        double GetUTensionRatio(ISingleShape singleShape, ShapeElementType shapeElementType);

        /// <summary>
        /// The rotation in degrees a new base element of a single shape takes (the single shape
        /// business's element creation reads it).
        /// </summary>
        int RotationAngle { get; }
    }
}
