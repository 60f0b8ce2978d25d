using System;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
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

        /// <summary>
        /// The area a dimensioning between two grading points covers on the single shape (CFV.11.cs
        /// asks whether it meets a given area): the rectangle over both points' positions in the
        /// shape's size, widened to its dimension line, which lies at the offset from the points
        /// across the measured axis (d: horizontal).
        /// </summary>
        private Rect J(ISingleShapeViewModel a, ITableItemGradingPointViewModel b, ITableItemGradingPointViewModel c, bool d, double e)
        {
            Position<double> first = SYE.J(aub).GetRefPositionInfoBaseVm(b, UBT.J(a)).DataItem.TargetPositionInCm;
            Position<double> second = SYE.J(aub).GetRefPositionInfoBaseVm(c, UBT.J(a)).DataItem.TargetPositionInCm;
            Rect area = new Rect(new Point(first.X, first.Y), new Point(second.X, second.Y));
            area.Union(d ? new Point(first.X, first.Y + e) : new Point(first.X + e, first.Y));
            area.Union(d ? new Point(second.X, second.Y + e) : new Point(second.X + e, second.Y));
            return area;
        }

        /// <summary>
        /// Whether the line is a step line, which is mirrored through its base point: a sub line
        /// (the steps of its main line), or, where b asks, a multi-step main line too (CFV.10.cs's
        /// GetMirroredShapeLine and its obfuscated twin in CFV.11.cs ask it with b false).
        /// </summary>
        internal bool IsStepLine(ITableItemShapeLineViewModel a, bool b)
        {
            return a.IsSubLine || b && a.IsMultiStep;
        }

        /// <summary>
        /// The obfuscated form of IsStepLine that CFV.11.cs calls; hands on to it.
        /// </summary>
        private bool J(ITableItemShapeLineViewModel a, bool b)
        {
            return IsStepLine(a, b);
        }
    }
}
