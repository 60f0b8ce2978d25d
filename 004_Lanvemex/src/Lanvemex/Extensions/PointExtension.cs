/*
 * Extends WPF Point with arithmetic, per-axis variants, clamping, rotation and conversions to
 * Size, Thickness, Vector and the Position<Int32> and Position<Double> types. Point is a value
 * type and no method writes to its input, so calls can be chained, for example
 * p.Subtract(c).Rotate(90).Addition(c) to turn p about c. The sequence helpers reduce a set of
 * points to one corner by taking the extreme of each axis on its own. The array converters build a
 * new array of the same length, element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;

namespace Lanvemex.Extensions
{
    public static class PointExtension
    {
        /// <summary>
        /// Adds the same value to both axes, so (2, 3) plus 1 gives (3, 4).
        /// </summary>
        public static Point Addition(this Point source, Double value)
        {
            return new Point(source.X + value, source.Y + value);
        }

        public static Point Addition(this Point source, Point additionPoint)
        {
            return new Point(source.X + additionPoint.X, source.Y + additionPoint.Y);
        }

        /// <summary>
        /// Treats the size as an offset, Width to X and Height to Y: (10, 10) plus a 5 by 8 size
        /// gives (15, 18).
        /// </summary>
        public static Point Addition(this Point source, Size size)
        {
            return new Point(source.X + size.Width, source.Y + size.Height);
        }

        public static Point Addition(this Point source, Double valueX, Double valueY)
        {
            return new Point(source.X + valueX, source.Y + valueY);
        }

        /// <summary>
        /// Only the X of additionPoint is used; its Y is ignored and the source Y is kept.
        /// </summary>
        public static Point AdditionX(this Point source, Point additionPoint)
        {
            return new Point(source.X + additionPoint.X, source.Y);
        }

        public static Point AdditionX(this Point source, Double value)
        {
            return new Point(source.X + value, source.Y);
        }

        public static Point AdditionY(this Point source, Point additionPoint)
        {
            return new Point(source.X, source.Y + additionPoint.Y);
        }

        public static Point AdditionY(this Point source, Double value)
        {
            return new Point(source.X, source.Y + value);
        }

        public static Point Divide(this Point soure, Double divisor)
        {
            // A zero divisor returns the point unchanged instead of giving infinities or NaN: (4,
            // 6) by 0 stays (4, 6), while (4, 6) by 2 gives (2, 3). Only an exact zero is caught,
            // so a tiny divisor still yields huge values.
            if (divisor.Equals(0d)) return soure;
            return new Point(soure.X / divisor, soure.Y / divisor);
        }

        public static Point Invert(this Point source)
        {
            // Mirrors through the origin: (3, -2) becomes (-3, 2).
            return new Point(source.X * -1, source.Y * -1);
        }

        public static Point InvertX(this Point source)
        {
            return new Point(source.X * -1, source.Y);
        }

        public static Point InvertY(this Point source)
        {
            return new Point(source.X, source.Y * -1);
        }

        /// <summary>
        /// Each axis is reduced on its own, so the result need not be one of the points: {(1, 5),
        /// (4, 2)} gives (4, 5). An empty list makes Enumerable.Max throw
        /// InvalidOperationException. For arrays and lists the compiler picks this overload over
        /// the IEnumerable one as the better conversion.
        /// </summary>
        public static Point MaxXY(this IReadOnlyList<Point> points)
        {
            return new Point(points.Max(e => e.X), points.Max(e => e.Y));
        }

        /// <summary>
        /// The sequence is enumerated twice, once per axis, so a lazy source is evaluated twice.
        /// </summary>
        public static Point MaxXY(this IEnumerable<Point> points)
        {
            return new Point(points.Max(e => e.X), points.Max(e => e.Y));
        }

        public static Point MinXY(this IReadOnlyList<Point> points)
        {
            // A null list gives the origin (0, 0) rather than an exception, but an empty one still
            // throws from Enumerable.Min. {(1, 5), (4, 2)} gives (1, 2), the minimum corner of
            // their bounding box.
            if (points == null) return new Point();
            return new Point(points.Min(e => e.X), points.Min(e => e.Y));
        }

        public static Point MinXY(this IEnumerable<Point> points)
        {
            if (points == null) return new Point();
            return new Point(points.Min(e => e.X), points.Min(e => e.Y));
        }

        public static Point Max(this IReadOnlyList<Point> points)
        {
            return new Point(points.Max(e => e.X), points.Max(e => e.Y));
        }

        /// <summary>
        /// Keeps the source Y and takes the larger X: (2, 7) with (5, 1) gives (5, 7).
        /// </summary>
        public static Point MaxX(this Point source, Point target)
        {
            return new Point(Math.Max(source.X, target.X), source.Y);
        }

        public static Point MaxY(this Point source, Point target)
        {
            return new Point(source.X, Math.Max(source.Y, target.Y));
        }

        public static Point Min(this IReadOnlyList<Point> points)
        {
            return new Point(points.Min(e => e.X), points.Min(e => e.Y));
        }

        public static Point MinX(this Point source, Point target)
        {
            // The target Y is never read: (2, 7) with (5, 1) gives (2, 7), since 2 is already the
            // smaller X.
            return new Point(Math.Min(source.X, target.X), source.Y);
        }

        public static Point MinY(this Point source, Point target)
        {
            return new Point(source.X, Math.Min(source.Y, target.Y));
        }

        /// <summary>
        ///     Multiply the given Point with the multiplicator
        /// </summary>
        /// <param name="multiplicator">The multiplicator</param>
        public static Point Multiply(this Point source, Double multiplicator)
        {
            return new Point(source.X * multiplicator, source.Y * multiplicator);
        }

        public static Point Subtract(this Point source, Double value)
        {
            // Subtracts the same value from both axes: (5, 5) minus 2 gives (3, 3).
            return new Point(source.X - value, source.Y - value);
        }

        public static Point Subtract(this Point source, Point subtractPoint)
        {
            return new Point(source.X - subtractPoint.X, source.Y - subtractPoint.Y);
        }

        public static Point Subtract(this Point source, Double subtracX, Double subtractY)
        {
            return new Point(source.X - subtracX, source.Y - subtractY);
        }

        public static Point Subtract(this Point source, Size size)
        {
            // Width comes off X and Height off Y, the inverse of Addition with a Size.
            return new Point(source.X - size.Width, source.Y - size.Height);
        }

        public static Point SubtractX(this Point source, Point subtractPoint)
        {
            return new Point(source.X - subtractPoint.X, source.Y);
        }

        public static Point SubtractX(this Point source, Double value)
        {
            return new Point(source.X - value, source.Y);
        }

        public static Point SubtractY(this Point source, Point subtractPoint)
        {
            return new Point(source.X, source.Y - subtractPoint.Y);
        }

        public static Point SubtractY(this Point source, Double value)
        {
            return new Point(source.X, source.Y - value);
        }

        public static Point ToAbsPoint(this Point source)
        {
            // Takes the magnitude of each axis: (-3, 4) becomes (3, 4).
            return new Point(Math.Abs(source.X), Math.Abs(source.Y));
        }

        public static Position<Double> ToPosition(this Point source)
        {
            return new Position<Double>(source.X, source.Y);
        }

        public static Position<Double>[] ToPositions(this Point[] source)
        {
            // Reads source.Length, so the array must not be null; element i of the result comes
            // from element i of the source.
            var result = new Position<Double>[source.Length];
            for (var i = 0; i < source.Length; i += 1) result[i] = source[i].ToPosition();
            return result;
        }

        public static Position<Int32>[] ToPositionInts(this Point[] source)
        {
            var result = new Position<Int32>[source.Length];
            // Each element goes through ToPositionInt, so fractions are truncated as described
            // there.
            for (var i = 0; i < source.Length; i += 1) result[i] = source[i].ToPositionInt();
            return result;
        }

        public static Point[] ToPoints(this Position<Double>[] source)
        {
            var result = new Point[source.Length];
            for (var i = 0; i < source.Length; i += 1) result[i] = new Point(source[i].X, source[i].Y);
            return result;
        }

        public static Point[] ToPoints(this Position<Int32>[] source)
        {
            var result = new Point[source.Length];
            // Int32 coordinates widen to Double exactly, so ToPositionInts followed by this gives
            // the truncated points.
            for (var i = 0; i < source.Length; i += 1) result[i] = new Point(source[i].X, source[i].Y);
            return result;
        }

        public static Position<Int32> ToPositionInt(this Point source)
        {
            // The casts truncate toward zero rather than round: (2.7, -2.7) becomes (2, -2).
            return new Position<Int32>((Int32) source.X, (Int32) source.Y);
        }

        public static Point ToPositiveMaxPoint(this Point source, Point referencePoint)
        {
            // Caps each axis at the reference by taking the smaller coordinate: (5, 2) with
            // reference (3, 4) gives (3, 2).
            var x = source.X >= referencePoint.X ? referencePoint.X : source.X;
            var y = source.Y >= referencePoint.Y ? referencePoint.Y : source.Y;

            return new Point(x, y);
        }

        public static Point ToPositiveMinPoint(this Point source, Point referencePoint)
        {
            // Each axis depends on the reference, not the source: it becomes 0 where the reference
            // coordinate is zero or negative, otherwise the source coordinate is kept, so (5, 6)
            // with reference (-1, 2) gives (0, 6).
            var x = referencePoint.X <= 0 ? 0 : source.X;
            var y = referencePoint.Y <= 0 ? 0 : source.Y;

            return new Point(x, y);
        }

        public static Point ToPositivePoint(this Point source)
        {
            var resultX = source.X;
            var resultY = source.Y;
            // Clamps negatives to zero per axis: (-3, 4) becomes (0, 4), and positive values are
            // unchanged.
            resultX = resultX <= 0 ? 0 : resultX;
            resultY = resultY <= 0 ? 0 : resultY;

            return new Point(resultX, resultY);
        }

        public static Point Rotate(this Point source, Int32 correctionAngle)
        {
            // Converts the degree angle to radians and applies the standard rotation about the
            // origin. Positive angles turn from +X toward +Y, so (1, 0) at 90 gives about (0, 1).
            // The cosine of 90 degrees in floating point is not exactly 0, so X comes out as a
            // tiny value, not 0.
            var rad = correctionAngle * Math.PI / 180;
            var rotatedPoint = new Point();
            // Both lines read source, not rotatedPoint, so the new Y is computed from the original
            // X.
            rotatedPoint.X = source.X * Math.Cos(rad) - source.Y * Math.Sin(rad);
            rotatedPoint.Y = source.X * Math.Sin(rad) + source.Y * Math.Cos(rad);
            return rotatedPoint;
        }

        public static Size ToSize(this Point source)
        {
            return new Size(source.X, source.Y);
        }

        public static Thickness ToThickness(this Point source)
        {
            // X becomes Left and Y becomes Top, with Right and Bottom set to zero.
            return new Thickness(source.X, source.Y, 0, 0);
        }

        public static Vector ToVector(this Point source)
        {
            return new Vector(source.X, source.Y);
        }

        /// <summary>
        /// Only a Point, a Position&lt;Int32&gt; or a Position&lt;Double&gt; is converted. Null and
        /// every other type give the origin.
        /// </summary>
        public static Point ToPoint(this object source)
        {
            if (source == null) return new Point();
            // Unboxing yields a copy, so changes to the returned point do not reach the boxed
            // value.
            if (source is Point) return (Point) source;
            if (source is Position<Int32>)
            {
                var converted = (Position<Int32>) source;
                return new Point(converted.X, converted.Y);
            }
            if (source is Position<Double> position) return new Point(position.X, position.Y);

            return new Point();
        }
    }
}
