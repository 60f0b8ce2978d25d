/*
 * Shape that draws a connector between StartPoint and EndPoint in one of ten styles chosen by
 * LineType. A style is a straight line or an elbow with one or two bends at the horizontal
 * midpoint, optionally decorated with arrow triangles, a small circle or a small square.
 * DefiningGeometry rebuilds the geometry on every read by clearing one shared GeometryGroup and
 * refilling it from CreateGeometry. The line builders record their segments in lineGeometries,
 * which a later step of an iterator reads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Lanvemex.Components.Business;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class MultiLine : Shape
    {
        #region Fields

        /// <summary>
        /// Defaults to (0,0). AffectsMeasure invalidates the shape's measure when the value
        /// changes; EndPoint and LineType below are registered the same way.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty =
            DependencyProperty.Register("StartPoint", typeof(Point), typeof (MultiLine),
                                        new FrameworkPropertyMetadata(new Point(0.0, 0.0),
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty EndPointProperty =
            DependencyProperty.Register("EndPoint", typeof(Point), typeof(MultiLine),
                                        new FrameworkPropertyMetadata(new Point(0.0, 0.0),
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty LineTypeProperty =
            DependencyProperty.Register("LineType", typeof(CustomLineType), typeof(MultiLine),
                                        new FrameworkPropertyMetadata(CustomLineType.LineType1,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Factor that converts the radians returned by Math.Atan2 into the degrees RotateTransform
        /// expects.
        /// </summary>
        private const double Rad2Deg = 180 / System.Math.PI;

        /// <summary>
        /// A single group is reused across reads, so every read of CalculateGeometry replaces its
        /// children instead of returning a new object.
        /// </summary>
        private readonly GeometryGroup geometryGroup = new GeometryGroup();
        /// <summary>
        /// Holds the segments from the most recent GetLineType1, GetLineType2 or GetLineType3 call.
        /// GetLineType5 reads its first element right after GetLineType2 has refilled it.
        /// </summary>
        private LineGeometry[] lineGeometries = new LineGeometry[0];

        #endregion Fields

        #region Public Properties

        public Point StartPoint
        {
            get { return (Point)GetValue(StartPointProperty); }
            set { SetValue(StartPointProperty, value); }
        }

        public Point EndPoint
        {
            get { return (Point)GetValue(EndPointProperty); }
            set { SetValue(EndPointProperty, value); }
        }

        public CustomLineType LineType
        {
            get { return (CustomLineType) GetValue(LineTypeProperty); }
            set { SetValue(LineTypeProperty, value); }
        }

        public Geometry CalculateGeometry
        {
            get
            {
                // Clearing first stops geometry from earlier reads from piling up. ToList runs the
                // iterator to its end, in yield order, before any child is added.
                geometryGroup.Children.Clear();
                CreateGeometry().ToList().ForEach(item => geometryGroup.Children.Add(item));

                return geometryGroup;
            }
        }

        protected override Geometry DefiningGeometry
        {
            get { return CalculateGeometry; }
        }

        #endregion Public Properties

        #region Private methods

        /// <summary>
        /// Types 1 to 3 are single geometries wrapped in an array. Types 4 to 10 are iterators that
        /// yield the line first and the decorations after it, and any other value falls back to a
        /// straight line.
        /// </summary>
        private IEnumerable<Geometry> CreateGeometry()
        {
            switch (LineType)
            {
                case CustomLineType.LineType1:
                    return new Geometry[] { GetLineType1() };
                case CustomLineType.LineType2:
                    return new Geometry[] { GetLineType2() };
                case CustomLineType.LineType3:
                    return new Geometry[] { GetLineType3() };
                case CustomLineType.LineType4:
                    return GetLineType4();
                case CustomLineType.LineType5:
                    return GetLineType5();
                case CustomLineType.LineType6:
                    return GetLineType6();
                case CustomLineType.LineType7:
                    return GetLineType7();
                case CustomLineType.LineType8:
                    return GetLineType8();
                case CustomLineType.LineType9:
                    return GetLineType9();
                case CustomLineType.LineType10:
                    return GetLineType10();
                default:
                    return new Geometry[] { GetLineType1() };
            }
        }

        private Geometry GetLineType1()
        {
            lineGeometries = new LineGeometry[1];

            lineGeometries[0] = new LineGeometry(StartPoint, EndPoint);

            return lineGeometries[0];
        }

        /// <summary>
        /// Elbow made of a horizontal run from StartPoint to the middle X and then a straight
        /// segment to EndPoint. For example, (0,0) to (100,40) bends at (50,0).
        /// </summary>
        private Geometry GetLineType2()
        {
            lineGeometries = new LineGeometry[2];

            var horizontalStart = CalculateHorizontalPointStart();

            lineGeometries[0] = new LineGeometry(StartPoint, horizontalStart);
            lineGeometries[1] = new LineGeometry(horizontalStart, EndPoint);

            return CreateGeometryGroup(lineGeometries);
        }

        /// <summary>
        /// Three segments: horizontal to the middle X at the start's height, vertical to the end's
        /// height, then horizontal into EndPoint. For example, (0,0) to (100,40) passes (50,0) and
        /// (50,40).
        /// </summary>
        private Geometry GetLineType3()
        {
            lineGeometries = new LineGeometry[3];

            var horizontalStart = CalculateHorizontalPointStart();
            lineGeometries[0] = new LineGeometry(StartPoint, horizontalStart);
            var horizontalEnd = CalculateHorizontalPointEnd();
            lineGeometries[1] = new LineGeometry(horizontalStart, horizontalEnd);
            lineGeometries[2] = new LineGeometry(horizontalEnd, EndPoint);

            return CreateGeometryGroup(lineGeometries);
        }

        private IEnumerable<Geometry> GetLineType4()
        {
            yield return GetLineType1();

            // The arrow sits at StartPoint. Negating the angle turns the triangle's body toward
            // EndPoint, so its tip points away from the line; an EndPoint straight to the right
            // gives angle 0 and no rotation.
            var angle = CalculateAngeBetween2Points(StartPoint, EndPoint);
            yield return CreateTriangle(StartPoint, -angle);
        }

        private IEnumerable<Geometry> GetLineType5()
        {
            yield return GetLineType2();

            // lineGeometries[0] ends at the bend, so this is the angle of the second segment, and
            // adding 180 turns the body back toward the bend. Example: bend (50,0) and end
            // (100,50) give -45, then 135, so a -135 rotation points the body up-left toward the
            // bend.
            var angle = CalculateAngeBetween2Points(lineGeometries[0].EndPoint, EndPoint);
            angle += 180;
            yield return CreateTriangle(EndPoint, -angle);
        }

        private IEnumerable<Geometry> GetLineType6()
        {
            yield return GetLineType3();

            // The end segments of type 3 are horizontal, so 0 or 180 degrees is enough. Rotation 0
            // leaves the body to the right of the tip and 180 puts it to the left, each lying
            // along the line.
            if (StartPoint.X < EndPoint.X)
            {
                yield return CreateTriangle(StartPoint, 0);
                yield return CreateTriangle(EndPoint, 180);
            }
            else
            {
                yield return CreateTriangle(StartPoint, 180);
                yield return CreateTriangle(EndPoint, 0);
            }
        }

        private IEnumerable<Geometry> GetLineType7()
        {
            yield return GetLineType2();

            yield return CreateEllipseGeometry(StartPoint);
        }

        private IEnumerable<Geometry> GetLineType8()
        {
            yield return GetLineType3();

            yield return CreateRectangleGeometry(StartPoint);
        }

        private IEnumerable<Geometry> GetLineType9()
        {
            yield return GetLineType2();

            yield return CreateEllipseGeometry(EndPoint);
        }

        private IEnumerable<Geometry> GetLineType10()
        {
            yield return GetLineType3();

            if (StartPoint.X < EndPoint.X)
            {
                yield return CreateTriangle(EndPoint, 180);
            }
            else
            {
                yield return CreateTriangle(EndPoint, 0);
            }
        }

        /// <summary>
        /// Rotating about the tip keeps the tip on the line end for any angle. Positive angles turn
        /// clockwise on screen.
        /// </summary>
        private Geometry CreateTriangle(Point startPoint, double angle)
        {
            var triangleGeometry = CreateTriangleGeometry(startPoint);

            triangleGeometry.Transform = new RotateTransform(angle, startPoint.X, startPoint.Y);

            return triangleGeometry;
        }

        private Geometry CreateEllipseGeometry(Point centerPoint)
        {
            return new EllipseGeometry
                {
                    Center = centerPoint,
                    RadiusX = 2.5,
                    RadiusY = 2.5
                };
        }

        private Geometry CreateRectangleGeometry(Point centerPoint)
        {
            // The square's left edge sits on the point and the square is centred vertically on it.
            // For example, (10,20) gives Rect(10, 17.5, 5, 5).
            return new RectangleGeometry
                {
                    Rect = new Rect(centerPoint.X, centerPoint.Y - (5 / 2d), 5, 5)
                };
        }

        /// <summary>
        /// Unrotated arrowhead with its tip at startPoint and a base 12 pixels to the right,
        /// spanning Y+2 to Y-2. The last segment returns to the tip to complete the filled outline.
        /// </summary>
        private Geometry CreateTriangleGeometry(Point startPoint)
        {
            var pathGeometry = new PathGeometry();

            var pathFigureStart = new PathFigure
                {
                    IsFilled = true,
                    StartPoint = startPoint
                };


            pathFigureStart.Segments.Add(new LineSegment
                {
                    Point = new Point(startPoint.X + 12, startPoint.Y + 2)
                });

            pathFigureStart.Segments.Add(new LineSegment
                {
                    Point = new Point(startPoint.X + 12, startPoint.Y - 2)
                });

            pathFigureStart.Segments.Add(new LineSegment
                {
                    Point = new Point(startPoint.X, startPoint.Y)
                });

            pathGeometry.Figures.Add(pathFigureStart);

            return pathGeometry;
        }

        /// <summary>
        /// Middle X at the start's height. When StartPoint lies right of EndPoint the half
        /// difference is negative, so the point still falls between the two.
        /// </summary>
        private Point CalculateHorizontalPointStart()
        {
            return new Point(StartPoint.X + ((EndPoint.X - StartPoint.X) / 2), StartPoint.Y);
        }

        private Point CalculateHorizontalPointEnd()
        {
            return new Point(StartPoint.X + ((EndPoint.X - StartPoint.X) / 2), EndPoint.Y);
        }

        private double CalculateAngeBetween2Points(Point start, Point end)
        {
            // The Y difference is start minus end because screen Y grows downward, which gives a
            // counter-clockwise-positive angle from -180 to 180 degrees.
            return System.Math.Atan2(start.Y - end.Y, (end.X) - start.X) * Rad2Deg;
        }
        
        /// <summary>
        /// Wraps the segments so that the two- and three-segment line types can be returned as one
        /// Geometry.
        /// </summary>
        private GeometryGroup CreateGeometryGroup(IEnumerable<Geometry> geometries)
        {
            var lineGroup = new GeometryGroup();
            geometries.ToList().ForEach(item => lineGroup.Children.Add(item));

            return lineGroup;
        }

        #endregion
    }
}
