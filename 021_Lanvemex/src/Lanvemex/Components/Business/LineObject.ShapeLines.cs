using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The line geometry that the shape line business (ShapeLines) reads from a line object: its
    /// width (stitches across, signed by its direction) and length (rows), whether it runs
    /// vertical.
    /// </summary>
    public partial interface ILineObject
    {
        int Width { get; }

        double Length { get; }

        int WidthDirection { get; }

        bool IsVerticalInShape { get; }

        double XAngle { get; set; }

        double ZAngle { get; set; }
    }

    /// <summary>
    /// The line object's members that the shape line business (ShapeLines) uses: the geometry
    /// read from its stitches, its mirrored copy, its curve parts, and the values kept as set
    /// (angles, sewing direction, inner points, centers and widths of its curve).
    /// </summary>
    public partial class LineObject
    {
        /// <summary>
        /// The stitches across, unsigned.
        /// </summary>
        public int Width
        {
            get { return Math.Abs(StitchX); }
        }

        /// <summary>
        /// The stitches across, signed by the direction.
        /// </summary>
        public int WidthSigned
        {
            get { return StitchX; }
        }

        /// <summary>
        /// The direction across: 1, -1, or 0 for a vertical line.
        /// </summary>
        public int WidthDirection
        {
            get { return Math.Sign(StitchX); }
        }

        /// <summary>
        /// The rows of the line.
        /// </summary>
        public double Length
        {
            get { return StitchY; }
        }

        public double LengthSigned
        {
            get { return StitchY; }
        }

        public bool IsVerticalInShape
        {
            get { return StitchX == 0; }
        }

        public double XAngle { get; set; }

        public double ZAngle { get; set; }

        public bool SewingDirection { get; set; }

        public bool IsMirrored { get; set; }

        public ushort ShapeElementKey { get; set; }

        public bool IsInnerSeam { get; set; }

        public Point InnerPoint1 { get; set; }

        public Point InnerPoint2 { get; set; }

        public Point Center1 { get; set; }

        public Point Center2 { get; set; }

        public Point Width1 { get; set; }

        public Point Width2 { get; set; }

        /// <summary>
        /// A line without stitches.
        /// </summary>
        public bool IsDummy()
        {
            return StitchX == 0 && StitchY == 0;
        }

        /// <summary>
        /// The kind of the line's steps: -1 narrowing, 0 straight, 1 widening (the sign of its
        /// steps across).
        /// </summary>
        public int Type()
        {
            return Math.Sign(StepX);
        }

        /// <summary>
        /// The copy of the line on the other side: its steps, stitches and lengths across negated.
        /// </summary>
        public LineObject Mirror()
        {
            var mirrored = (LineObject)MemberwiseClone();
            mirrored.StepX = -StepX;
            mirrored.StepXRest = -StepXRest;
            mirrored.StitchX = -StitchX;
            mirrored.LineX = -LineX;
            mirrored.HandKnittingX = -HandKnittingX;
            mirrored.IsOnLeftSide = !IsOnLeftSide;
            mirrored.IsMirrored = !IsMirrored;
            return mirrored;
        }

        /// <summary>
        /// Whether a change of the coordinates of this kind turns the line over (the signs of x
        /// differ, <see cref="AreSignsOfXDifferent"/>), so its type is to be made again.
        /// </summary>
        public bool LockTypeChanged(CoordinateType coordinateType)
        {
            return AreSignsOfXDifferent(coordinateType);
        }

        /// <summary>
        /// Calculates the other coordinates from those of the given kind
        /// (<see cref="CalculateCoordinates"/>), after the previous line, else the parent main
        /// line.
        /// </summary>
        public bool LockChanged(CoordinateType coordinateType, ILineObject parentLine, ILineObject previousLine, IShapeLineParameter parameter)
        {
            return CalculateCoordinates(coordinateType, previousLine ?? parentLine, parameter ?? Parameter);
        }

        /// <summary>
        /// Whether the line is knitted by hand after the previous one: its hand knitting steps
        /// (<see cref="CalculateHandKnitting"/>), else the given default.
        /// </summary>
        public bool JudgmentConditionsHandKnitting(ILineObject previousLine, bool defaultProperty)
        {
            IList<ILineObject> steps = CalculateHandKnitting(previousLine);
            return steps != null && steps.Count > 0 || defaultProperty;
        }

        /// <summary>
        /// The parts of the line's curve: its curve steps (<see cref="CalculateCurve"/>) grouped
        /// (<see cref="GroupSteps"/>).
        /// </summary>
        public bool GetParts(ShapeLineExtension extension, ShapeCurveType curveType, LineObject partnerLine, bool isTwoSided, out IList<IShapePart> shapeParts)
        {
            IList<ILineObject> steps = new List<ILineObject>();
            ShapeInputType inputType = Parameter != null ? Parameter.ShapeInputType : ShapeInputType.Stitches;
            if (!CalculateCurve(inputType, curveType, null, false, ref steps))
            {
                shapeParts = new List<IShapePart>();
                return false;
            }
            shapeParts = GroupSteps(steps);
            return true;
        }
    }

    /// <summary>
    /// The segments of a line's parts (the shape line business's curve).
    /// </summary>
    public static class ShapePartExtensions
    {
        /// <summary>
        /// The parts that are lines or groups, in order.
        /// </summary>
        public static IEnumerable<IShapePart> GetSegments(this IList<IShapePart> shapeParts)
        {
            return shapeParts.Where(p => p is ILineObject || p is IGroupedLineObjects).ToList();
        }
    }

    public partial class GroupedLineObjects
    {
        /// <summary>
        /// The key of the group's line (the mode parent of its lines), kept as set.
        /// </summary>
        public ushort Key { get; set; }
    }
}
