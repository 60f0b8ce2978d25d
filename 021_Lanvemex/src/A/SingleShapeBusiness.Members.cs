using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business that its pieces call.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The net width in stitches of the start geometry on one half of the shape's base element:
        /// the widths of its main lines that carry the start geometry on that half, summed as the
        /// stepping info sums them for the start's width (SingleShapeBusiness.DirectionAndLineErrors.cs's start direction).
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
        /// The area a dimensioning between two grading points covers on the single shape (SingleShapeBusiness.DependentGradingPoints.cs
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
        /// (the steps of its main line), or, where b asks, a multi-step main line too (SingleShapeBusiness.StepSublinesAndCopies.cs's
        /// GetMirroredShapeLine and its obfuscated twin in SingleShapeBusiness.DependentGradingPoints.cs ask it with b false).
        /// </summary>
        internal bool IsStepLine(ITableItemShapeLineViewModel a, bool b)
        {
            return a.IsSubLine || b && a.IsMultiStep;
        }

        /// <summary>
        /// The obfuscated form of IsStepLine that SingleShapeBusiness.DependentGradingPoints.cs calls; hands on to it.
        /// </summary>
        private bool J(ITableItemShapeLineViewModel a, bool b)
        {
            return IsStepLine(a, b);
        }
        /// <summary>
        /// Fills the single shape's base element, just created (SingleShapeBusiness.cs, element type 0), with one main
        /// line per grading point, as the other elements are filled; b: each also on the mirrored half.
        /// </summary>
        private void J(ISingleShapeViewModel a, bool b, IList<ITableItemRefGradingPoint> c)
        {
            J(a, c, ZRE.J(a).BaseShapeElement, b, default(Position<double>));
        }

        /// <summary>
        /// Fills a new element with one main line per grading point, in the points' order, each placed
        /// by its point on the left half; d: each also on the mirrored (right) half, the two lines
        /// naming each other as mirrors, as the shape lines insert a mirrored line. The element is
        /// anchored at e by the caller; the lines' positions follow from their points when the shape
        /// is calculated.
        /// </summary>
        private void J(ISingleShapeViewModel a, IList<ITableItemRefGradingPoint> b, IShapeElement c, bool d, Position<double> e)
        {
            if (b == null)
            {
                return;
            }

            foreach (ITableItemRefGradingPoint point in b)
            {
                ITableItemRefShapeLine line = J(a, c, point, default(Position<double>), LineLocation.LeftHalf);
                if (d)
                {
                    ITableItemRefShapeLine mirrored = J(a, c, point, default(Position<double>), LineLocation.RightHalf);
                    line.ShapeLineMirroredKey = mirrored.Key;
                    mirrored.ShapeLineMirroredKey = line.Key;
                }
            }
        }

        /// <summary>
        /// Fills a new element with one main line per given point, in their order, at the point's
        /// position and on the given half, its stepping height on the line's curve parameters.
        /// </summary>
        private void J(ISingleShapeViewModel a, List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> b, IShapeElement c, LineLocation d)
        {
            foreach (Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight> point in b)
            {
                ITableItemRefShapeLine line = J(a, c, point.Item1, point.Item2, d);
                line.CurveParameterForMainLine.SteppingHeightOption = point.Item3;
            }
        }

        /// <summary>
        /// One main line of an element, placed by a grading point: a new item of the single shape's
        /// line table at a free main key, at the given position and half, appended to the element's
        /// lines.
        /// </summary>
        private ITableItemRefShapeLine J(ISingleShapeViewModel a, IShapeElement b, ITableItemRefGradingPoint c, Position<double> d, LineLocation e)
        {
            ITableRefShapeLine table = TFE.J(YFE.J(a));
            ITableItemRefShapeLine line = table.CreateItem(table.GetFreeMainKey());
            line.GradingPointKey = c.Key;
            line.TargetPositionInCm = d;
            line.LineLocationForMainLine = e;
            table.Add(line);
            b.ShapeLineKeys = b.ShapeLineKeys.Concat(new[] { line.Key }).ToArray();
            return line;
        }

        /// <summary>
        /// Which references of a line SetLineElementPositionInfoRef (SingleShapeBusiness.StepSublinesAndCopies.cs) copies onto another:
        /// all, the base point's, the end's, or the mirror's; SingleShapeBusiness.ShapeUpdate.cs copies them onto the mirrored
        /// line (its obfuscated form HZV).
        /// </summary>
        internal enum ReferenceFlags
        {
            ReferenceAll,
            ReferenceBasePoint,
            ReferenceEnd,
            ReferenceMirror,
        }
    }
}
