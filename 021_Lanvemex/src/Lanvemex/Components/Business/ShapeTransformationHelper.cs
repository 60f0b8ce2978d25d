using System;
using System.Windows;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Positions of a fabric piece's points as the piece is shown turned by its rotation angle (in
    /// degrees, the fabric piece's RotationAngle): the grading point grouping business measures a
    /// group's surrounding rectangle with them.
    /// </summary>
    internal static class ShapeTransformationHelper
    {
        internal static double GetXForPatternPieceRotation(Point position, int rotationAngle)
        {
            var radians = rotationAngle * Math.PI / 180d;
            return position.X * Math.Cos(radians) - position.Y * Math.Sin(radians);
        }

        internal static double GetYForPatternPieceRotation(Point position, int rotationAngle)
        {
            var radians = rotationAngle * Math.PI / 180d;
            return position.X * Math.Sin(radians) + position.Y * Math.Cos(radians);
        }
    }
}
