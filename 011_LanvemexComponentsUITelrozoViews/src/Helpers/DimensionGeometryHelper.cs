/*
 * Builds frozen WPF geometries for dimension annotations between two points: arrowheads, end
 * ticks, tails and shaft, with fixed screen-unit lengths divided by the zoom so they keep their
 * on-screen size. Both points are first shifted perpendicular to the measured axis by an offset
 * and aligned so the dimension is exactly horizontal or vertical. CreateDimension,
 * CreateControlDimension and the simple horizontal variant trace point sequences into
 * StreamGeometry figures. CreateDimensionGeometry instead composes line and triangle geometries,
 * rotated to the angle between the points, into a GeometryGroup. When the length is too short for
 * two arrows between the ends, CreateDimension and CreateDimensionGeometry switch to an inverted
 * form with arrows outside pointing inward, and every geometry the internal methods return is
 * frozen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.ExtensionMethods;
using Lanvemex.Extensions;
using StreamGeometryContext = System.Windows.Media.StreamGeometryContext;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers {
    internal static class DimensionGeometryHelper {
        /// <summary>
        /// Width is the arrow length along the line and Height its spread across it; every use
        /// divides it by the zoom first, so at zoom 2 it is 3.5 by 2.5 in plan units.
        /// </summary>
        private static readonly Size ArrowHeadSize = new Size(7, 5);
        /// <summary>
        /// Length of the outward tails past each arrow in the inverted branch of
        /// CreateDimensionGeometry, divided by the zoom there.
        /// </summary>
        private const double HorizontalEndlineLength = 20;
        private const double Rad2Deg = 180 / Math.PI;
        /// <summary>
        /// End-tick length for the arrowed dimensions; at 0 the tick points from the head
        /// generators coincide with the arrow tip, so no tick is visible.
        /// </summary>
        private const double VerticalEndlineLength = 0;
        /// <summary>
        /// Full tick length for control dimensions, half on each side of an end, and the tail
        /// length of the simple horizontal dimension; divided by the zoom at each use.
        /// </summary>
        private const double CorrectionDimensionEndLineLength = 10;

        /// <summary>
        /// Calculates the offset point.
        /// </summary>
        /// <param name="offset">Offset.</param>
        /// <param name="isHorizontal">If set to <c>true</c> is horizontal.</param>
        /// <returns>The offset point.</returns>
        internal static Point CalculateOffsetPoint(double offset, bool isHorizontal) {
            // A horizontal dimension moves vertically and a vertical one horizontally: offset 15
            // gives (0, 15) for horizontal and (15, 0) for vertical.
            if (isHorizontal)
                return new Point(0, offset);
            else
                return new Point(offset, 0);
        }

        /// <summary>
        /// Creates the control dimension.
        /// </summary>
        /// <param name="startPoint">Start point.</param>
        /// <param name="endPoint">End point.</param>
        /// <param name="isHorizontal">If set to <c>true</c> is horizontal.</param>
        /// <param name="zoom">Zoom of the plan.</param>
        /// <returns>The control dimension <see cref="StreamGeometry"/>.</returns>
        internal static StreamGeometry CreateControlDimension(Point startPoint, Point endPoint, bool isHorizontal, double currentDimensionOffset, double zoom) {
            Point startPointWithOffset;
            Point endPointWithOffset;

            // Offsets and aligns the points as CreateDimension does, but the result is only the
            // shaft with a perpendicular tick at each end, with no arrowheads at any length.
            CalculateDimensionPointsOfGradingPoints(startPoint, endPoint, isHorizontal, currentDimensionOffset, out startPointWithOffset, out endPointWithOffset);
            if (isHorizontal)
                return CreateHorizontalControlDimension(startPointWithOffset, endPointWithOffset, zoom);

            return CreateVerticalControlDimension(startPointWithOffset, endPointWithOffset, zoom);
        }

        /// <summary>
        /// Creates the corresponding dimension geometry.
        /// </summary>
        /// <param name="startPoint">Start point.</param>
        /// <param name="endPoint">End point.</param>
        /// <param name="isHorizontal">If set to <c>true</c> the geometry is horizontal.</param>
        /// <param name="zoom">Zoom of the plan.</param>
        /// <returns>The resulting dimension <see cref="StreamGeometry"/>.</returns>
        internal static StreamGeometry CreateDimension(Point startPoint, Point endPoint, bool isHorizontal, double currentDimensionOffset, double zoom) {
            Point startPointWithOffset;
            Point endPointWithOffset;

            CalculateDimensionPointsOfGradingPoints(startPoint, endPoint, isHorizontal, currentDimensionOffset, out startPointWithOffset, out endPointWithOffset);

            // The length comes from the grading points before the offset, and Math.Abs below makes
            // its direction irrelevant.
            var distance = isHorizontal ? endPoint.X - startPoint.X : endPoint.Y - startPoint.Y;

            var arrowHeadSize = ArrowHeadSize.Divide(zoom);
            // At zoom 1 the arrow width is 7, so the threshold is 17.5: a length of 20 gets arrows
            // inside the line, while 10 gets the inverted form with arrows outside.
            if (Math.Abs(distance) > 2.5 * arrowHeadSize.Width)
                return CreateDimension(startPointWithOffset, endPointWithOffset, isHorizontal, zoom);

            return CreateInvertedDimension(startPointWithOffset, endPointWithOffset, isHorizontal, zoom);
        }

        /// <summary>
        /// Adds the same perpendicular offset to both grading points, then copies the start's
        /// cross-axis coordinate onto the end so the dimension is exactly axis-parallel. Example:
        /// horizontal, start (0,10), end (50,30), offset 5 gives (0,15) and (50,35), and the end
        /// then becomes (50,15).
        /// </summary>
        internal static void CalculateDimensionPointsOfGradingPoints(Point startGradingPoint, Point endGradingPoint, bool isHorizontal, double currentDimensionOffset,
            out Point startPointWithOffset, out Point endPointWithOffset) {

            var offset = CalculateOffsetPoint(currentDimensionOffset, isHorizontal);
            startPointWithOffset = startGradingPoint.Addition(offset);
            endPointWithOffset = endGradingPoint.Addition(offset);
            if (isHorizontal)
                endPointWithOffset.Y = startPointWithOffset.Y;
            else
                endPointWithOffset.X = startPointWithOffset.X;

        }

        /// <summary>
        /// Unlike CalculateDimensionPointsOfGradingPoints, this aligns both points to the smaller
        /// cross-axis coordinate. So start (0,10), end (50,30), horizontal, offset 5 gives (0,15)
        /// and (50,15).
        /// </summary>
        internal static Geometry CreateDimensionGeometry(Point startPoint, Point endPoint, double offset, double zoom, bool isHorizontal) {

            IEnumerable<Geometry> geometries;

            // Lengths become plan units once here; the horizontal end-line length is used only by
            // the inverted branch.
            Size arrowHeadSize = ArrowHeadSize.Divide(zoom);
            double currentVerticalEndlineLentgh = VerticalEndlineLength / zoom;
            double currentHorizontalEndLineLength = HorizontalEndlineLength / zoom;

            Point currentOffset = CalculateOffsetPoint(offset, isHorizontal);

            CalculateNewStartEndPointsByOffset(ref startPoint, ref endPoint, currentOffset);
            CorrectStartEndPointyByDimensionMode(ref startPoint, ref endPoint, isHorizontal);

            var differenceX = Math.Abs(startPoint.X - endPoint.X);
            var differenceY = Math.Abs(startPoint.Y - endPoint.Y);

            // After alignment the angle is 0 or 180 for horizontal and -90 or 90 for vertical, and
            // 0 when the points coincide.
            var angleBetweenStartEnd = CalculateAngeBetween2Points(startPoint, endPoint);

            double arrowHeadWidthx2 = arrowHeadSize.Width * 2.2;
            // With one difference always 0 after alignment, this means the length is under 2.2
            // arrow widths, 15.4 at zoom 1; CreateDimension uses 2.5 instead.
            if (differenceX < arrowHeadWidthx2 && differenceY < arrowHeadWidthx2) {
                geometries = GetInvertedDimensionGeometry(startPoint, endPoint, arrowHeadSize, angleBetweenStartEnd, currentVerticalEndlineLentgh, currentHorizontalEndLineLength);
            } else {
                geometries = GetStandardDimensionGeometry(startPoint, endPoint, arrowHeadSize, angleBetweenStartEnd, currentVerticalEndlineLentgh);
            }

            var geometryGroup = new GeometryGroup();
            // ForEach enumerates the lazy iterator, so each part is created here; freezing the
            // group also freezes its children.
            geometries.ForEach((item) => { geometryGroup.Children.Add(item); });
            geometryGroup.Freeze();
            return geometryGroup;
        }

        /// <summary>
        /// Draws one left-pointing arrow at the point chosen by MinY, with tick and tail, as a
        /// single closed filled figure. endPoint is used only in that MinY call, and the offset is
        /// applied afterwards as a plain Y shift.
        /// </summary>
        internal static StreamGeometry CreateSimpleHorizontalDimensionStreamGeometry(Point startPoint, Point endPoint, double offset, double zoom) {
            var geometry = new StreamGeometry();

            startPoint = startPoint.MinY(endPoint);
            var conterPoints = CalculateContourPointsForStandardHorizontalDimension(startPoint, zoom).ToList();
            conterPoints = conterPoints.Select((item) => { return item.AdditionY(offset); }).ToList();

            using (var geometryContext = geometry.Open()) {
                // Closing the figure joins the bottom tick end back to the top one.
                geometryContext.BeginFigure(conterPoints[0], true, true);
                geometryContext.PolyLineTo(conterPoints, true, false);
            }

            geometry.Freeze();
            return geometry;
        }

        /// <summary>
        /// The Y difference is negated because WPF's Y axis points down, giving the usual
        /// counterclockwise angle in degrees: start (0,0) to end (0,10), straight down on screen,
        /// gives -90.
        /// </summary>
        private static double CalculateAngeBetween2Points(Point start, Point end) { return Math.Atan2(start.Y - end.Y, end.X - start.X) * Rad2Deg; }

        /// <summary>
        /// Points trace one path: tick top, tip, upper barb, arrow base, tail end, back to the
        /// base, lower barb, tip, tick bottom. At zoom 2 the tick is 4.5 tall, the arrow 6 long and
        /// 2.5 wide, and the tail 5 long. These sizes are literals and do not use ArrowHeadSize.
        /// </summary>
        private static IEnumerable<Point> CalculateContourPointsForStandardHorizontalDimension(Point startPoint, double zoom) {

            var lenghtVerticalLines = 9 / zoom;
            var arrowHeadWidth = 12 / zoom;
            var arrowHeadHeight = 5 / zoom;
            var lengthEndLine = CorrectionDimensionEndLineLength / zoom;

            yield return startPoint.AdditionY(-lenghtVerticalLines / 2);
            yield return startPoint;

            yield return startPoint.Addition(arrowHeadWidth, -arrowHeadHeight / 2);
            yield return startPoint.AdditionX(arrowHeadWidth);

            yield return startPoint.AdditionX(arrowHeadWidth + lengthEndLine);
            yield return startPoint.AdditionX(arrowHeadWidth);

            yield return startPoint.Addition(arrowHeadWidth, arrowHeadHeight / 2);
            yield return startPoint;
            yield return startPoint.AdditionY(lenghtVerticalLines / 2);

        }

        private static void CalculateNewStartEndPointsByOffset(ref Point startPoint, ref Point endPoint, Point offset) {
            startPoint = new Point(startPoint.X + offset.X, startPoint.Y + offset.Y);
            endPoint = new Point(endPoint.X + offset.X, endPoint.Y + offset.Y);
        }

        /// <summary>
        /// Horizontal dimensions take the smaller Y of the two points and vertical ones the smaller
        /// X, so the line lies on the upper or left point.
        /// </summary>
        private static void CorrectStartEndPointyByDimensionMode(ref Point startPoint, ref Point endPoint, bool isHorizontal) {
            var minY = Math.Min(startPoint.Y, endPoint.Y);
            var minX = Math.Min(startPoint.X, endPoint.X);
            if (isHorizontal) {
                startPoint.Y = minY;
                endPoint.Y = minY;
            } else {
                startPoint.X = minX;
                endPoint.X = minX;
            }
        }

        /// <summary>
        /// Draws three open figures: the start head, the shaft, then the end head. The direction
        /// checks pick heads whose tips point outward, so start (0,0) and end (100,0) get a
        /// left-pointing head at 0 and a right-pointing one at 100.
        /// </summary>
        private static StreamGeometry CreateDimension(Point startPoint, Point endPoint, bool isHorizontal, double zoom) {

            Size arrowHeadSize = ArrowHeadSize.Divide(zoom);
            double currentVerticalEndlineLentgh = VerticalEndlineLength / zoom;

            List<Point> outSideHead;
            List<Point> insideHead;
            if (isHorizontal)
                if (startPoint.X < endPoint.X) {
                    outSideHead = CreateLeftArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    insideHead = CreateRightArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                } else {
                    outSideHead = CreateRightArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    insideHead = CreateLeftArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                } else
                if (startPoint.Y < endPoint.Y) {
                    outSideHead = CreateUpArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    insideHead = CreateDownArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                } else {
                    outSideHead = CreateDownArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    insideHead = CreateUpArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                }

            var streamGeometry = new StreamGeometry();
            using (StreamGeometryContext geometryContext = streamGeometry.Open()) {
                geometryContext.BeginFigure(outSideHead[0], true, false);
                geometryContext.PolyLineTo(outSideHead, true, false);

                geometryContext.BeginFigure(startPoint, true, false);
                geometryContext.LineTo(endPoint, true, false);

                geometryContext.BeginFigure(insideHead[0], true, false);
                geometryContext.PolyLineTo(insideHead, true, false);
            }
            // Figures are marked filled, so with a fill brush the tip-barb-barb-tip loop of each
            // head is filled.
            streamGeometry.FillRule = FillRule.Nonzero;
            streamGeometry.Freeze();

            return streamGeometry;
        }

        /// <summary>
        /// Tip at position with both barbs one arrow width toward smaller Y, so the arrow points
        /// down on screen; the first and last points are the half ticks left and right of the tip.
        /// </summary>
        private static IEnumerable<Point> CreateDownArrowDimensionHeadPoints(Point position, double halfVerticalEndLineLength, Size arrowHeadSize) {
            double halfArrowHeadHeight = arrowHeadSize.Height / 2;
            yield return position.SubtractX(halfVerticalEndLineLength);
            yield return position;
            yield return position.Subtract(halfArrowHeadHeight, arrowHeadSize.Width);
            yield return position.Subtract(-halfArrowHeadHeight, arrowHeadSize.Width);
            yield return position;
            yield return position.AdditionX(halfVerticalEndLineLength);
        }

        /// <summary>
        /// Shaft plus a tick centred on each end, CorrectionDimensionEndLineLength divided by the
        /// zoom in total: at zoom 1 that is 5 above and 5 below.
        /// </summary>
        private static StreamGeometry CreateHorizontalControlDimension(Point startPoint, Point endPoint, double zoom) {
            var halfVerticalEndlineLentgh = CorrectionDimensionEndLineLength / zoom / 2;

            var streamGeometry = new StreamGeometry();
            using (StreamGeometryContext geometryContext = streamGeometry.Open()) {
                geometryContext.BeginFigure(startPoint.SubtractY(halfVerticalEndlineLentgh), true, false);
                geometryContext.LineTo(startPoint.AdditionY(halfVerticalEndlineLentgh), true, false);

                geometryContext.BeginFigure(startPoint, true, false);
                geometryContext.LineTo(endPoint, true, false);

                geometryContext.BeginFigure(endPoint.SubtractY(halfVerticalEndlineLentgh), true, false);
                geometryContext.LineTo(endPoint.AdditionY(halfVerticalEndlineLentgh), true, false);
            }
            streamGeometry.Freeze();

            return streamGeometry;
        }

        /// <summary>
        /// Same as the horizontal version, with the ticks spread along X across the vertical shaft.
        /// </summary>
        private static StreamGeometry CreateVerticalControlDimension(Point startPoint, Point endPoint, double zoom) {
            var halfVerticalEndlineLentgh = CorrectionDimensionEndLineLength / zoom / 2;

            var streamGeometry = new StreamGeometry();
            using (StreamGeometryContext geometryContext = streamGeometry.Open()) {
                geometryContext.BeginFigure(startPoint.SubtractX(halfVerticalEndlineLentgh), true, false);
                geometryContext.LineTo(startPoint.AdditionX(halfVerticalEndlineLentgh), true, false);

                geometryContext.BeginFigure(startPoint, true, false);
                geometryContext.LineTo(endPoint, true, false);

                geometryContext.BeginFigure(endPoint.SubtractX(halfVerticalEndlineLentgh), true, false);
                geometryContext.LineTo(endPoint.AdditionX(halfVerticalEndlineLentgh), true, false);
            }
            streamGeometry.Freeze();

            return streamGeometry;
        }

        /// <summary>
        /// Each end gets a head pointing inward from outside plus a tail of two arrow widths
        /// running outward, with no shaft between the ends. Horizontal start (0,0), end (10,0) at
        /// zoom 1: a right-pointing head at 0 with barbs at x -7 and a tail to -14, and a
        /// left-pointing head at 10 with barbs at 17 and a tail to 24.
        /// </summary>
        private static StreamGeometry CreateInvertedDimension(Point startPoint, Point endPoint, bool isHorizontal, double zoom) {

            Size arrowHeadSize = ArrowHeadSize.Divide(zoom);
            double currentVerticalEndlineLentgh = VerticalEndlineLength / zoom / 2;
            double arrowHeadWidthX2 = arrowHeadSize.Width * 2;

            Point outSideStartPoint; Point insideStartPoint;

            List<Point> fieldHead;
            List<Point> shiftHead;
            if (isHorizontal)
                if (startPoint.X < endPoint.X) {
                    fieldHead = CreateRightArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    shiftHead = CreateLeftArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    outSideStartPoint = startPoint.SubtractX(arrowHeadWidthX2);
                    insideStartPoint = endPoint.AdditionX(arrowHeadWidthX2);
                } else {
                    fieldHead = CreateRightArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    shiftHead = CreateLeftArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    outSideStartPoint = endPoint.SubtractX(arrowHeadWidthX2);
                    insideStartPoint = startPoint.AdditionX(arrowHeadWidthX2);
                } else
                if (startPoint.Y < endPoint.Y) {
                    fieldHead = CreateDownArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    shiftHead = CreateUpArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    outSideStartPoint = startPoint.SubtractY(arrowHeadWidthX2);
                    insideStartPoint = endPoint.AdditionY(arrowHeadWidthX2);
                } else {
                    fieldHead = CreateDownArrowDimensionHeadPoints(endPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    shiftHead = CreateUpArrowDimensionHeadPoints(startPoint, currentVerticalEndlineLentgh, arrowHeadSize).ToList();
                    outSideStartPoint = endPoint.SubtractY(arrowHeadWidthX2);
                    insideStartPoint = startPoint.AdditionY(arrowHeadWidthX2);
                }
            var streamGeometry = new StreamGeometry();
            using (StreamGeometryContext geometryContext = streamGeometry.Open()) {
                geometryContext.BeginFigure(fieldHead[0], true, false);
                geometryContext.PolyLineTo(fieldHead, true, false);

                // The tail starts at the head's first point, the tick end, which is the tip itself
                // while the tick length is zero.
                geometryContext.BeginFigure(fieldHead[0], true, false);
                geometryContext.LineTo(outSideStartPoint, true, false);


                geometryContext.BeginFigure(shiftHead[0], true, false);
                geometryContext.PolyLineTo(shiftHead, true, false);

                geometryContext.BeginFigure(shiftHead[0], true, false);
                geometryContext.LineTo(insideStartPoint, true, false);
            }
            streamGeometry.Freeze();
            return streamGeometry;
        }

        /// <summary>
        /// Tip at position with both barbs one arrow width to the right, so the arrow points left;
        /// the first and last points are the half ticks above and below.
        /// </summary>
        private static IEnumerable<Point> CreateLeftArrowDimensionHeadPoints(Point position,
            double halfVerticalEndLineLength, Size arrowHeadSize) {
            double halfArrowHeadHeight = arrowHeadSize.Height / 2;
            yield return position.SubtractY(halfVerticalEndLineLength);
            yield return position;
            yield return position.Addition(arrowHeadSize.Width, -halfArrowHeadHeight);
            yield return position.Addition(arrowHeadSize.Width, halfArrowHeadHeight);
            yield return position;
            yield return position.AdditionY(halfVerticalEndLineLength);
        }

        /// <summary>
        /// Callers pass the negated angle, so a segment drawn along +X from rotatePoint ends up
        /// running along the start-to-end direction.
        /// </summary>
        private static Geometry CreateLineGeometry(Point startPoint, Point endPoint, double angle, Point rotatePoint) {
            var geometry = new LineGeometry(startPoint, endPoint);
            return RotateGeometry(geometry, angle, rotatePoint);
        }

        /// <summary>
        /// Mirror of the left head: barbs one arrow width toward smaller X, so the arrow points
        /// right.
        /// </summary>
        private static IEnumerable<Point> CreateRightArrowDimensionHeadPoints(Point position, double halfVerticalEndLineLength, Size arrowHeadSize) {
            double halfArrowHeadHeight = arrowHeadSize.Height / 2;
            yield return position.SubtractY(halfVerticalEndLineLength);
            yield return position;
            yield return position.Subtract(arrowHeadSize.Width, halfArrowHeadHeight);
            yield return position.Subtract(arrowHeadSize.Width, -halfArrowHeadHeight);
            yield return position;
            yield return position.AdditionY(halfVerticalEndLineLength);
        }

        /// <summary>
        /// Rotates about the tip; RotateTransform turns clockwise on screen for positive angles, so
        /// the negated math angle turns the triangle's body from +X toward the line direction.
        /// </summary>
        private static Geometry CreateTriangle(Point startPoint, double angle, Size arrowHeadSize) {
            Geometry geometry = CreateTriangleGeometry(startPoint, arrowHeadSize);
            geometry.Transform = new RotateTransform(angle, startPoint.X, startPoint.Y);
            return geometry;
        }

        /// <summary>
        /// Tip at startPoint with its base one Width to the right spanning Height above and below,
        /// so the unrotated triangle points left; at zoom 1 the base runs from (x+7, y-5) to (x+7,
        /// y+5).
        /// </summary>
        private static Geometry CreateTriangleGeometry(Point startPoint, Size arrowHeadSize) {
            var pathGeometry = new PathGeometry();
            var triangleFigure = new PathFigure { StartPoint = startPoint, IsFilled = true };
            triangleFigure.Segments.Add(new LineSegment { Point = new Point(startPoint.X + arrowHeadSize.Width, startPoint.Y + arrowHeadSize.Height) });
            triangleFigure.Segments.Add(new LineSegment { Point = new Point(startPoint.X + arrowHeadSize.Width, startPoint.Y - arrowHeadSize.Height) });
            triangleFigure.Segments.Add(new LineSegment { Point = new Point(startPoint.X, startPoint.Y) });
            pathGeometry.Figures.Add(triangleFigure);
            return pathGeometry;
        }

        /// <summary>
        /// Barbs one arrow width toward larger Y, below the tip on screen, so the arrow points up;
        /// the ticks run along X.
        /// </summary>
        private static IEnumerable<Point> CreateUpArrowDimensionHeadPoints(Point position,
           double halfVerticalEndLineLength, Size arrowHeadSize) {
            double halfArrowHeadHeight = arrowHeadSize.Height / 2;
            yield return position.SubtractX(halfVerticalEndLineLength);
            yield return position;
            yield return position.Addition(-halfArrowHeadHeight, arrowHeadSize.Width);
            yield return position.Addition(halfArrowHeadHeight, arrowHeadSize.Width);
            yield return position;
            yield return position.AdditionX(halfVerticalEndLineLength);
        }

        /// <summary>
        /// Each triangle is turned so its body lies outside the span with its tip on the end point,
        /// pointing inward, and a tail of currentHorizontalEndLineLength continues outward. The
        /// ticks are drawn vertically and rotated by the negated angle, which keeps them
        /// perpendicular to the line.
        /// </summary>
        private static IEnumerable<Geometry> GetInvertedDimensionGeometry(Point startPoint, Point endPoint, Size arrowHeadSize, double angleBetweenStartEnd, double currentVerticalEndlineLentgh, double currentHorizontalEndLineLength) {
            yield return CreateLineGeometry(new Point(startPoint.X, startPoint.Y - currentVerticalEndlineLentgh / 2), new Point(startPoint.X, startPoint.Y + currentVerticalEndlineLentgh / 2), -angleBetweenStartEnd, startPoint);
            yield return CreateLineGeometry(new Point(endPoint.X, endPoint.Y - currentVerticalEndlineLentgh / 2), new Point(endPoint.X, endPoint.Y + currentVerticalEndlineLentgh / 2), -angleBetweenStartEnd, endPoint);

            yield return CreateTriangle(startPoint, 180 - angleBetweenStartEnd, arrowHeadSize);
            yield return CreateLineGeometry(startPoint, new Point(startPoint.X - currentHorizontalEndLineLength, startPoint.Y), -angleBetweenStartEnd, startPoint);
            yield return CreateTriangle(endPoint, -angleBetweenStartEnd, arrowHeadSize);
            yield return CreateLineGeometry(endPoint, new Point(endPoint.X + currentHorizontalEndLineLength, endPoint.Y), -angleBetweenStartEnd, endPoint);
        }

        private static IEnumerable<Geometry> GetStandardControlDimensionGeometry(Point startPoint, Point endPoint, double angleBetweenStartEnd, double currentVerticalEndlineLentgh) {

            var halfVerticalEndlineLentgh = currentVerticalEndlineLentgh / 2;

            yield return new LineGeometry(startPoint, endPoint);
            yield return CreateLineGeometry(startPoint.SubtractY(halfVerticalEndlineLentgh), startPoint.AdditionY(halfVerticalEndlineLentgh), -angleBetweenStartEnd, startPoint);
            yield return CreateLineGeometry(endPoint.SubtractY(halfVerticalEndlineLentgh), endPoint.AdditionY(halfVerticalEndlineLentgh), -angleBetweenStartEnd, endPoint);
        }

        /// <summary>
        /// The start triangle, rotated by the negated angle, opens back along the line toward the
        /// end, and the end triangle, turned a further 180, opens toward the start; both tips
        /// therefore point outward.
        /// </summary>
        private static IEnumerable<Geometry> GetStandardDimensionGeometry(Point startPoint, Point endPoint, Size arrowHeadSize, double angleBetweenStartEnd, double currentVerticalEndlineLentgh) {

            var halfVerticalEndlineLentgh = currentVerticalEndlineLentgh / 2;

            yield return new LineGeometry(startPoint, endPoint);
            yield return CreateLineGeometry(startPoint.SubtractY(halfVerticalEndlineLentgh), startPoint.AdditionY(halfVerticalEndlineLentgh), -angleBetweenStartEnd, startPoint);
            yield return CreateLineGeometry(endPoint.SubtractY(halfVerticalEndlineLentgh), endPoint.AdditionY(halfVerticalEndlineLentgh), -angleBetweenStartEnd, endPoint);

            yield return CreateTriangle(startPoint, -angleBetweenStartEnd, arrowHeadSize);
            yield return CreateTriangle(endPoint, 180 - angleBetweenStartEnd, arrowHeadSize);
        }

        /// <summary>
        /// Replaces any transform already set on the geometry and returns the same instance.
        /// </summary>
        private static Geometry RotateGeometry(Geometry geometry, double angle, Point rotatePoint) {
            geometry.Transform = new RotateTransform(angle, rotatePoint.X, rotatePoint.Y);
            return geometry;
        }

    }
}
