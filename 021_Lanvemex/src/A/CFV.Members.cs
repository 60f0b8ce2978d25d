using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business that its pieces call and no piece declares, written
    /// from their calls and from the readable code that reads the same values.
    /// </summary>
    internal sealed partial class CFV
    {
        /// <summary>
        /// The net width in stitches of the start geometry on one half of the shape's base element:
        /// the widths of its main lines that carry the start geometry on that half, summed as the
        /// stepping info sums them for the start's width (CFV.5.cs's start direction).
        /// </summary>
        private int J(bool leftHalf)
        {
            LineLocation half = leftHalf ? LineLocation.LeftHalf : LineLocation.RightHalf;
            return IBT.J(aud).TableItemShapeLineCollection
                .Where(line => line.IsMainLine && line.IsStartGeometry && line.LineLocationForMainLine == half)
                .Sum(line => line.LineSizeXInStitches);
        }

        /// <summary>
        /// The start's height in stitches on a shape element: the higher of the two halves' sums of
        /// the positive heights of their start geometry main lines, as the stepping info gives it.
        /// </summary>
        private ushort J(IShapeElementViewModel shapeElement)
        {
            Func<LineLocation, int> height = half => shapeElement.TableItemShapeLineCollection
                .Where(line => line.IsMainLine && line.IsStartGeometry && line.LineSizeYInStitches > 0 && line.LineLocationForMainLine == half)
                .Sum(line => line.LineSizeYInStitches);
            return (ushort)Math.Max(height(LineLocation.LeftHalf), height(LineLocation.RightHalf));
        }
    }
}
