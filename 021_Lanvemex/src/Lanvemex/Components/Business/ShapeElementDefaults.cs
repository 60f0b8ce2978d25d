using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The defaults of new shape elements that the shaping hub hands out (IShaping.ElementDefaults).
    /// An additional element of any type takes the shape's tension as it is (a ratio of one), and a
    /// new base element is not rotated.
    /// </summary>
    internal sealed class ShapeElementDefaults : IShapeElementDefaults
    {
        public double GetUTensionRatio(ISingleShape singleShape, ShapeElementType shapeElementType)
        {
            return 1d;
        }

        public int RotationAngle
        {
            get { return 0; }
        }
    }
}
