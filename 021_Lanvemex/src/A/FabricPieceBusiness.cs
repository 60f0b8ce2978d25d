/*
 * Turns a chain of unit compass steps into the corner points of a grid outline, thins polylines
 * with recursive farthest-point simplification, and supplies small predicates over grading-point
 * view models plus a white-pixel test on a bitmap's top and right edges. SimplifyPolyline drives
 * SimplifySegment, which measures each point's distance with GetDistanceFromLine and collects the
 * indices to keep in one shared list. The grading and bitmap helpers share no state with the
 * polyline code or with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Point = System.Windows.Point;
using A;

namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        /// <summary>
        /// A point is added only where the direction changes and once at the end, so straight runs
        /// collapse to their endpoints. For example, start (0,0) with Right, Right, Top, Top adds
        /// (1,0) at the turn and ends at (1,2), giving (0,0),(1,0),(1,2). An empty list throws on
        /// directions[0].
        /// </summary>
        private List<Point> BuildPolylineFromDirections(List<CompassDirection> directions, Point start)
        {
            var points = new List<Point>();
            points.Add(start);
            var result = points;
            var x = start.X;
            var y = start.Y;
            // The first entry only seeds the change test; movement comes from entries 1 onward.
            var previousDirection = directions[0];
            for (int index = 1; index < directions.Count; index++)
            {
                var direction = directions[index];
                if (direction != previousDirection)
                {
                    // The corner is added before this step moves x or y, so it is the point where
                    // the previous run ended.
                    result.Add(new Point(x, y));
                }

                switch (direction)
                {
                    // Bottom lowers y and Top raises it, so y grows upward.
                    case CompassDirection.Bottom:
                        y -= 1;
                        break;
                    case CompassDirection.Left:
                        x -= 1;
                        break;
                    case CompassDirection.Right:
                        x += 1;
                        break;
                    case CompassDirection.Top:
                        y += 1;
                        break;
                }

                previousDirection = direction;
            }

            result.Add(new Point(x, y));
            return result;
        }

        /// <summary>
        /// Null or lists of fewer than three points come back unchanged. Otherwise the kept points
        /// come back in their original order, with the first and last always kept.
        /// </summary>
        private List<Point> SimplifyPolyline(List<Point> points, double tolerance)
        {
            if (points == null || points.Count() < 3)
            {
                return points;
            }

            int first = 0;
            int last = points.Count() - 1;
            var keptIndices = new List<int> { first, last };
            // Trims back while the two ends coincide, as in a closed outline, so the chord used
            // for distances has nonzero length. The original last index stays in keptIndices.
            while (points[first] == points[last])
            {
                last--;
            }

            SimplifySegment(points, first, last, tolerance, ref keptIndices);
            var simplified = new List<Point>();
            // Indices are added in recursion order, not path order, so sorting restores the
            // polyline sequence.
            keptIndices.Sort();
            foreach (int index in keptIndices)
            {
                simplified.Add(points[index]);
            }

            return simplified;
        }

        /// <summary>
        /// Keeps the point farthest from the chord first–last when it lies beyond tolerance, then
        /// splits there and repeats on both halves. A segment whose points all lie within tolerance
        /// adds nothing.
        /// </summary>
        private static void SimplifySegment(List<Point> points, int first, int last, double tolerance, ref List<int> keptIndices)
        {
            double maxDistance = 0;
            int farthestIndex = 0;
            for (int index = first; index < last; index++)
            {
                double distance = GetDistanceFromLine(points[first], points[last], points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    farthestIndex = index;
                }
            }

            if (maxDistance > tolerance && farthestIndex != 0)
            {
                keptIndices.Add(farthestIndex);
                SimplifySegment(points, first, farthestIndex, tolerance, ref keptIndices);
                SimplifySegment(points, farthestIndex, last, tolerance, ref keptIndices);
            }
        }

        /// <summary>
        /// Uses the shoelace formula for the triangle area, then height = 2·area/base. For example,
        /// line (0,0)-(4,0) and point (1,3) give area 6, base 4 and distance 3. A zero-length line
        /// divides by zero.
        /// </summary>
        private static double GetDistanceFromLine(Point lineStart, Point lineEnd, Point point)
        {
            var area = Math.Abs(
                                    0.5
                                    * (lineStart.X * lineEnd.Y + lineEnd.X * point.Y + point.X * lineStart.Y - lineEnd.X * lineStart.Y - point.X * lineEnd.Y - lineStart.X * point.Y));
            var baseLength = Math.Sqrt((Math.Pow(lineStart.X - lineEnd.X, 2) + Math.Pow(lineStart.Y - lineEnd.Y, 2)));
            return area / baseLength * 2.0;
        }

        #region [T] Grading Points
        #region [D] Helper Methods
        /// <summary>
        /// True only for a grouped point that is not deleted.
        /// </summary>
        private bool MatchesGroupedGradingPoint(ITableItemGradingPointViewModel gradingPoint)
        {
            if (gradingPoint.IsGrouped)
            {
                if (!gradingPoint.IsDeleted)
                {
                    return gradingPoint.IsGrouped;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false only for a point that is neither grouped nor deleted; grouped or deleted
        /// points give true.
        /// </summary>
        private bool MatchesUngroupedGradingPoint(ITableItemGradingPointViewModel gradingPoint)
        {
            if (!gradingPoint.IsGrouped)
            {
                if (!gradingPoint.IsDeleted)
                {
                    return gradingPoint.IsGrouped;
                }
            }

            return true;
        }

        /// <summary>
        /// A missing DataItem counts as not base-value. GradingType is stored as an int and
        /// compared to the enum's value.
        /// </summary>
        private bool IsBaseValueGradingPoint(ITableItemGradingPointViewModel gradingPoint)
        {
            if (gradingPoint.DataItem != null)
            {
                return gradingPoint.DataItem.GradingType == (int)GradingType.BaseValue;
            }

            return false;
        }

        #endregion

        #region [D] Grading Points: Helper Methods

        /// <summary>
        /// Checks row 0 and the column at PixelWidth - 1 for an exact match with opaque pure white,
        /// stopping each scan at the first hit. Any off-white shade does not count.
        /// </summary>
        private static bool HasWhitePixelOnTopOrRightEdge(WriteableBitmap bitmap)
        {
            var white = Color.FromRgb(255, 255, 255);
            bool whiteOnTop = false;
            bool whiteOnRight = false;
            for (int index = 0; index < bitmap.PixelWidth; index++)
            {
                if (bitmap.GetPixel(index, 0) == white)
                {
                    whiteOnTop = true;
                    break;
                }
            }

            for (int index = 0; index < bitmap.PixelHeight; index++)
            {
                if (bitmap.GetPixel(bitmap.PixelWidth - 1, index) == white)
                {
                    whiteOnRight = true;
                    break;
                }
            }

            if (whiteOnRight | whiteOnTop)
            {
                return true;
            }

            return false;
        }

        #endregion
        #endregion
    }
}
