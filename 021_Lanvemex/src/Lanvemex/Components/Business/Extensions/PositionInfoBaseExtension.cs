/*
 * Extension methods that hold a table item reference's target position in cm, along with its
 * snapshot and reset state and its moved and fixed flags, and that move that target along axes
 * turned by a whole-degree angle. Every setter rejects coordinates outside the open ±10000 range
 * and leaves the old value in place. The angled setters turn the current target back by the angle,
 * replace one coordinate in that turned frame and turn the result forward again. They then write
 * both coordinates through the plain X and Y setters, which carry the moved/fixed flag logic.
 * Backup and Restore save and put back the target around rasterization, and the Pre/Post reset
 * pair clears different groups of flags around an update calculation.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business.Extensions
{
    using System;

    public static class PositionInfoBaseExtension
    {
        /// <summary>
        /// Bounds for the target coordinates, with both ends exclusive: a value of exactly 10000 or
        /// -10000 is ignored by every setter just like any value farther out, and no error is
        /// raised.
        /// </summary>
        private const double XLeftMargin = -10000.0;
        private const double XRightMargin = 10000.0;
        private const double YBottomMargin = -10000.0;
        private const double YTopMargin = 10000.0;

        // Нужно запомнить базу первой, потому что одна и та же выноска может растеризоваться в разных NC.
        public static void BackupPositionBeforeRasterize([NotNull] this ITableItemRefPositionInfoBase refPosition)
        {
            // Builds a new Position from the current X and Y, so the snapshot is a separate value
            // from the target that the setters below replace.
            refPosition.TargetBefoteRasterization = new Position<double>(refPosition.TargetPositionInCm.X, refPosition.TargetPositionInCm.Y);
        }

        // Нужно откатить на исходное значение.
        public static void RestorePositionAfterRasterize([NotNull] this ITableItemRefPositionInfoBase refPosition)
        {
            // Without an earlier BackupPositionBeforeRasterize the target takes whatever the
            // snapshot holds, which is (0, 0) after InitBasePosition.
            refPosition.TargetPositionInCm = new Position<double>(refPosition.TargetBefoteRasterization.X, refPosition.TargetBefoteRasterization.Y);
        }

        /// <summary>
        /// Puts every position and flag handled here to its starting state: all three target
        /// positions and PostPositionX become (0, 0), and the moved, fixed-all-sizes and
        /// set-by-rasterization flags become false.
        /// </summary>
        public static void InitBasePosition([NotNull] this ITableItemRefPositionInfoBase refPosition)
        {
            refPosition.IsAbsolutePositionXMovedInternal = false;
            refPosition.IsAbsolutePositionXFixedAllSizes = false;
            refPosition.IsAbsolutePositionYMovedInternal = false;
            refPosition.IsAbsolutePositionYFixedAllSizes = false;
            refPosition.InitialTarget = new Position<double>(0.0, 0.0);
            refPosition.TargetBefoteRasterization = new Position<double>(0.0, 0.0);
            refPosition.TargetPositionInCm = new Position<double>(0.0, 0.0);
            refPosition.PostPositionX = new Position<double>(0.0, 0.0);
            refPosition.SetHorizontalByRasterization = false;
            refPosition.SetVerticalByRasterization = false;
        }

        /// <summary>
        /// Starting state of a line reference: integer start at (0, 0), end at (10000, 10000), not
        /// marked as vertical/horizontal, and no error state.
        /// </summary>
        public static void InitLinePosition([NotNull] this ITableItemRefPositionInfoLineBase refLinePosition)
        {
            refLinePosition.StartPoint = new Position<int>(0, 0);
            refLinePosition.VertHorizLine = false;
            refLinePosition.LineEndPoint = new Position<int>(10000, 10000);
            refLinePosition.ErrorState = ShapeLineErrorState.None;
        }

        /// <summary>
        /// The current target becomes the new InitialTarget, and the fixed flags, the rasterization
        /// flags and PostPositionX are cleared. The moved flags are left as they are, and
        /// PostResetForUpdateCalculation clears only those.
        /// </summary>
        public static void PreResetForUpdateCalculation([NotNull] this ITableItemRefPositionInfoBase refPosition)
        {
            refPosition.IsAbsolutePositionXFixedAllSizes = false;
            refPosition.IsAbsolutePositionYFixedAllSizes = false;
            refPosition.InitialTarget = new Position<double>(refPosition.TargetPositionInCm.X, refPosition.TargetPositionInCm.Y);
            refPosition.PostPositionX = new Position<double>(0.0, 0.0);
            refPosition.SetHorizontalByRasterization = false;
            refPosition.SetVerticalByRasterization = false;
        }

        /// <summary>
        /// Clears only the two moved flags and leaves positions, fixed flags and rasterization
        /// flags untouched.
        /// </summary>
        public static void PostResetForUpdateCalculation([NotNull] this ITableItemRefPositionInfoBase refPosition)
        {
            refPosition.IsAbsolutePositionXMovedInternal = false;
            refPosition.IsAbsolutePositionYMovedInternal = false;
        }

        /// <summary>
        /// A value equal to the current X changes nothing except through fix and moved. A different
        /// value clears the moved flag even when it lies outside the margins and is not written,
        /// and moved=true then sets the flag again. Neither argument ever clears a flag. Example:
        /// with X=5, val=20000 and moved=false, X stays 5 and the moved flag ends false.
        /// </summary>
        public static void SetAndMoveTargetX([NotNull] this ITableItemRefPositionInfoBase refPosition, double val, bool fix = false, bool moved = false)
        {
            if (refPosition.TargetPositionInCm.X != val)
            {
                if (val > XLeftMargin && val < XRightMargin)
                {
                    refPosition.TargetPositionInCm = new Position<double>(val, refPosition.TargetPositionInCm.Y);
                }
                refPosition.IsAbsolutePositionXMovedInternal = false;
            }
            if (moved)
            {
                refPosition.IsAbsolutePositionXMovedInternal = true;
            }
            if (fix)
            {
                refPosition.IsAbsolutePositionXFixedAllSizes = true;
            }
        }

        /// <summary>
        /// Y counterpart of SetAndMoveTargetX, in the same order: compare, range-check and write,
        /// clear the moved flag on any change, then apply moved and fix.
        /// </summary>
        public static void SetAndMoveTargetY([NotNull] this ITableItemRefPositionInfoBase refPosition, double val, bool fix = false, bool moved = false)
        {
            if (refPosition.TargetPositionInCm.Y != val)
            {
                if (val > YBottomMargin && val < YTopMargin)
                {
                    refPosition.TargetPositionInCm = new Position<double>(refPosition.TargetPositionInCm.X, val);
                }
                refPosition.IsAbsolutePositionYMovedInternal = false;
            }
            if (moved)
            {
                refPosition.IsAbsolutePositionYMovedInternal = true;
            }
            if (fix)
            {
                refPosition.IsAbsolutePositionYFixedAllSizes = true;
            }
        }

        /// <summary>
        /// Runs the X steps and then the Y steps of the two single-axis setters in that order. The
        /// Y write keeps the X just written, and each axis is checked against its own margins on
        /// its own, so one coordinate can change while the other is rejected.
        /// </summary>
        public static void SetAndMoveTargetPoint([NotNull] this ITableItemRefPositionInfoBase refPosition, Position<double> val, bool fix = false, bool moved = false)
        {
            if (refPosition.TargetPositionInCm.X != val.X)
            {
                if (val.X > XLeftMargin && val.X < XRightMargin)
                {
                    refPosition.TargetPositionInCm = new Position<double>(val.X, refPosition.TargetPositionInCm.Y);
                }
                refPosition.IsAbsolutePositionXMovedInternal = false;
            }
            if (moved)
            {
                refPosition.IsAbsolutePositionXMovedInternal = true;
            }
            if (fix)
            {
                refPosition.IsAbsolutePositionXFixedAllSizes = true;
            }
            if (refPosition.TargetPositionInCm.Y != val.Y)
            {
                if (val.Y > YBottomMargin && val.Y < YTopMargin)
                {
                    refPosition.TargetPositionInCm = new Position<double>(refPosition.TargetPositionInCm.X, val.Y);
                }
                refPosition.IsAbsolutePositionYMovedInternal = false;
            }
            if (moved)
            {
                refPosition.IsAbsolutePositionYMovedInternal = true;
            }
            if (fix)
            {
                refPosition.IsAbsolutePositionYFixedAllSizes = true;
            }
        }

        /// <summary>
        /// Writes X whenever it is in range, even when it equals the current value, and touches no
        /// flag.
        /// </summary>
        public static void SetTargetWithoutMovedFlagX([NotNull] this ITableItemRefPositionInfoBase refPosition, double val)
        {
            if (val > XLeftMargin && val < XRightMargin)
            {
                refPosition.TargetPositionInCm = new Position<double>(val, refPosition.TargetPositionInCm.Y);
            }
        }

        /// <summary>
        /// Y counterpart of SetTargetWithoutMovedFlagX, which also leaves every flag as it is.
        /// </summary>
        public static void SetTargetWithoutMovedFlagY([NotNull] this ITableItemRefPositionInfoBase refPosition, double val)
        {
            if (val > YBottomMargin && val < YTopMargin)
            {
                refPosition.TargetPositionInCm = new Position<double>(refPosition.TargetPositionInCm.X, val);
            }
        }

        /// <summary>
        /// Moves the current X and InitialTarget's X together. An out-of-range value changes
        /// neither, and no flag is touched.
        /// </summary>
        public static void SetInitialTargetX([NotNull] this ITableItemRefPositionInfoBase refPosition, double val)
        {
            if (val > XLeftMargin && val < XRightMargin)
            {
                refPosition.TargetPositionInCm = new Position<double>(val, refPosition.TargetPositionInCm.Y);
                refPosition.InitialTarget = new Position<double>(val, refPosition.InitialTarget.Y);
            }
        }

        /// <summary>
        /// Y counterpart of SetInitialTargetX: both Y values are written or neither is.
        /// </summary>
        public static void SetInitialTargetY([NotNull] this ITableItemRefPositionInfoBase refPosition, double val)
        {
            if (val > YBottomMargin && val < YTopMargin)
            {
                refPosition.TargetPositionInCm = new Position<double>(refPosition.TargetPositionInCm.X, val);
                refPosition.InitialTarget = new Position<double>(refPosition.InitialTarget.X, val);
            }
        }

        /// <summary>
        /// Places the target so that its coordinate along the turned horizontal axis equals pt's
        /// coordinate on that axis plus distance; at angle 0 this is simply X = pt.X + distance.
        /// Example with angle 90, pt (0, 4) and distance 2: turning pt back by 90 degrees gives 4,
        /// adding 2 gives 6, and the target is moved so its turned-back X is 6 while its
        /// turned-back Y is kept.
        /// </summary>
        public static void SetHorizTargetPosFromPointAndAddingAngledDistance(this ITableItemRefPositionInfoBase refPosition, Position<double> pt, double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            if (rotationAngle == 0)
            {
                refPosition.SetAndMoveTargetX(pt.X + distance, fix, setFixMoved);
                return;
            }
            double horizPointCoordin = GetAngledDistanceToVerticalAxis(pt, rotationAngle);
            horizPointCoordin += distance;
            refPosition.SetHorizontalTargetPosAgainstVerticalAxis(horizPointCoordin, rotationAngle, fix, setFixMoved);
        }

        /// <summary>
        /// Vertical counterpart, where the target's coordinate along the turned vertical axis
        /// becomes pt's coordinate on that axis plus distance, or Y = pt.Y + distance at angle 0.
        /// Example: angle 90, pt (3, 0) and distance 1 give about -3 + 1 = -2.
        /// </summary>
        public static void SetVerticalTargetPosFromPointAndAddingAngledDistance(this ITableItemRefPositionInfoBase refPosition, Position<double> pt, double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            if (rotationAngle == 0)
            {
                refPosition.SetAndMoveTargetY(pt.Y + distance, fix, setFixMoved);
                return;
            }
            double horizPointCoordin = GetAngledDistanceToHorizontalAxis(pt, rotationAngle);
            horizPointCoordin += distance;
            refPosition.SetVerticalTargetPosAgainstHorizontalAxis(horizPointCoordin, rotationAngle, fix, setFixMoved);
        }

        /// <summary>
        /// Signed offset from this target to positionRight along the horizontal axis turned by the
        /// angle. At angle 0, X values 2 and 5 give 3, and 5 and 2 give -3.
        /// </summary>
        public static double GetHorizonalDistance([NotNull] this ITableItemRefPositionInfoBase refPosition, [NotNull] ITableItemRefPositionInfoBase positionRight, int rotationAngle)
        {
            if (rotationAngle == 0)
            {
                return positionRight.TargetPositionInCm.X - refPosition.TargetPositionInCm.X;
            }
            // With zero rotation the result is a signed difference. With any other angle the
            // helper returns the signed difference along the rotated axis.
            return GetRotatedPointsHorizDistanceHelper(refPosition.TargetPositionInCm, positionRight.TargetPositionInCm, rotationAngle);
        }

        /// <summary>
        /// Signed offset from this target to positionTop along the turned vertical axis. At angle
        /// 0, Y values 2 and 5 give 3, and 5 and 2 give -3.
        /// </summary>
        public static double GetVerticalDistance([NotNull] this ITableItemRefPositionInfoBase refPosition, [NotNull] ITableItemRefPositionInfoBase positionTop, int rotationAngle)
        {
            if (rotationAngle == 0)
            {
                return positionTop.TargetPositionInCm.Y - refPosition.TargetPositionInCm.Y;
            }
            return GetRotatedPointsVertDistanceHelper(refPosition.TargetPositionInCm, positionTop.TargetPositionInCm, rotationAngle);
        }

        /// <summary>
        /// Keeps its own zero-angle shortcut, so a call with 0 returns a plain coordinate
        /// difference without any trigonometry.
        /// </summary>
        private static double GetRotatedPointsHorizDistanceHelper(Position<double> firstPoint, Position<double> secondPoint, int rotationAngle)
        {
            if (rotationAngle == 0)
            {
                return secondPoint.X - firstPoint.X;
            }
            Position<double> posTempFirstPoint = RotateShapePointAroundOrigin(firstPoint, -rotationAngle);
            Position<double> posTempSecondPoint = RotateShapePointAroundOrigin(secondPoint, -rotationAngle);
            // Both points are turned back by the angle, so the X difference is measured along the
            // rotated horizontal axis. The sign is kept, as in the zero-angle path.
            return posTempSecondPoint.X - posTempFirstPoint.X;
        }

        /// <summary>
        /// Turns both points back the same way as the horizontal helper but takes the Y difference,
        /// measuring along the turned vertical axis.
        /// </summary>
        private static double GetRotatedPointsVertDistanceHelper(Position<double> firstPoint, Position<double> secondPoint, int rotationAngle)
        {
            if (rotationAngle == 0)
            {
                return secondPoint.Y - firstPoint.Y;
            }
            Position<double> posTempFirstPoint = RotateShapePointAroundOrigin(firstPoint, -rotationAngle);
            Position<double> posTempSecondPoint = RotateShapePointAroundOrigin(secondPoint, -rotationAngle);
            return posTempSecondPoint.Y - posTempFirstPoint.Y;
        }

        /// <summary>
        /// Sets the target's coordinate along the turned horizontal axis to distance and keeps its
        /// coordinate along the turned vertical axis, using GetUnrotatedPoint. Only the X write
        /// gets fix and setFixMoved. At a nonzero angle Y is also written, but with default
        /// arguments, so a change of Y clears the Y moved flag and sets no Y flag.
        /// </summary>
        public static void SetHorizontalTargetPosAgainstVerticalAxis(this ITableItemRefPositionInfoBase refPosition, double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            Position<double> posPointUnrot = GetUnrotatedPoint(refPosition.TargetPositionInCm, rotationAngle, distance);
            refPosition.SetAndMoveTargetX(posPointUnrot.X, fix, setFixMoved);
            // Нужно повернуть и вторую коорд.
            if (rotationAngle != 0)
            {
                refPosition.SetAndMoveTargetY(posPointUnrot.Y);
            }
        }

        /// <summary>
        /// Same geometry as SetHorizontalTargetPosAgainstVerticalAxis, but both writes go through
        /// the flag-free setters, so X is written even when unchanged and no flag changes.
        /// </summary>
        public static void SetHorizontalTargetPosAgainstVerticalAxisWithoutMovedFlag(this ITableItemRefPositionInfoBase refPosition, double distance, int rotationAngle)
        {
            Position<double> posPointUnrot = GetUnrotatedPoint(refPosition.TargetPositionInCm, rotationAngle, distance);
            refPosition.SetTargetWithoutMovedFlagX(posPointUnrot.X);
            // Нужно повернуть и вторую коорд.
            if (rotationAngle != 0)
            {
                refPosition.SetTargetWithoutMovedFlagY(posPointUnrot.Y);
            }
        }

        /// <summary>
        /// Mirror of the horizontal version: GetUnrotatedPoint2 fixes the turned-back Y to
        /// distance, the Y write carries fix and setFixMoved, and at a nonzero angle X follows with
        /// default arguments.
        /// </summary>
        public static void SetVerticalTargetPosAgainstHorizontalAxis(this ITableItemRefPositionInfoBase refPosition, double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            Position<double> posPointUnrot = GetUnrotatedPoint2(new Position<double>(refPosition.TargetPositionInCm.X, refPosition.TargetPositionInCm.Y), rotationAngle, distance);
            refPosition.SetAndMoveTargetY(posPointUnrot.Y, fix, setFixMoved);
            // Нужно повернуть и вторую коорд.
            if (rotationAngle != 0)
            {
                refPosition.SetAndMoveTargetX(posPointUnrot.X);
            }
        }

        /// <summary>
        /// Flag-free form of SetVerticalTargetPosAgainstHorizontalAxis, in which each coordinate is
        /// only range-checked.
        /// </summary>
        public static void SetVerticalTargetPosAgainstHorizontalAxisWithoutMovedFlag(this ITableItemRefPositionInfoBase refPosition, double distance, int rotationAngle)
        {
            Position<double> posPointUnrot = GetUnrotatedPoint2(new Position<double>(refPosition.TargetPositionInCm.X, refPosition.TargetPositionInCm.Y), rotationAngle, distance);
            refPosition.SetTargetWithoutMovedFlagY(posPointUnrot.Y);
            // Нужно повернуть и вторую коорд.
            if (rotationAngle != 0)
            {
                refPosition.SetTargetWithoutMovedFlagX(posPointUnrot.X);
            }
        }

        /// <summary>
        /// Distance 0 moves the target onto the turned vertical axis through the origin; at angle 0
        /// this just sets X to 0.
        /// </summary>
        public static void SetOnVerticalAxis(this ITableItemRefPositionInfoBase refPosition, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            refPosition.SetHorizontalTargetPosAgainstVerticalAxis(0.0, rotationAngle, fix, setFixMoved);
        }

        /// <summary>
        /// Distance 0 moves the target onto the turned horizontal axis through the origin; at angle
        /// 0 this just sets Y to 0.
        /// </summary>
        public static void SetOnHorizontalAxis(this ITableItemRefPositionInfoBase refPosition, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            refPosition.SetVerticalTargetPosAgainstHorizontalAxis(0.0, rotationAngle, fix, setFixMoved);
        }

        /// <summary>
        /// Applies the standard rotation matrix with the angle converted from degrees. For example,
        /// (1, 0) at alpha 90 gives about (0, 1), because the cosine of the converted angle is not
        /// exactly zero in floating point. At alpha 0 the input is returned without building a new
        /// Position.
        /// </summary>
        public static Position<double> RotateShapePointAroundOrigin(Position<double> pt1, int alpha)
        {
            if (alpha == 0)
            {
                return pt1;
            }
            var pt = new Position<double>();
            double angle = Math.PI * alpha / 180;
            pt.X = pt1.X * Math.Cos(angle) - pt1.Y * Math.Sin(angle);
            pt.Y = pt1.Y * Math.Cos(angle) + pt1.X * Math.Sin(angle);
            return pt;
        }

        /// <summary>
        /// Finds the point's coordinate along the horizontal axis turned by alpha by turning the
        /// point back by alpha; at 0 it is plain X. Example: alpha 90 and pt (0, 4) give 4.
        /// </summary>
        public static double GetAngledDistanceToVerticalAxis(Position<double> pt1, int alpha)
        {
            if (alpha == 0)
            {
                return pt1.X;
            }
            Position<double> posTempPoint = RotateShapePointAroundOrigin(pt1, -alpha);
            return posTempPoint.X;
        }

        /// <summary>
        /// Matching coordinate along the turned vertical axis; alpha 90 and pt (3, 0) give about
        /// -3.
        /// </summary>
        public static double GetAngledDistanceToHorizontalAxis(Position<double> pt1, int alpha)
        {
            if (alpha == 0)
            {
                return pt1.Y;
            }
            Position<double> posTempPoint = RotateShapePointAroundOrigin(pt1, -alpha);
            return posTempPoint.Y;
        }

        /// <summary>
        /// Turns the point back by the angle, replaces its X with distance and turns it forward
        /// again. The result sits at distance along the turned horizontal axis and keeps the
        /// original's turned-back Y. Example: angle 90, point (0, 5) and distance 3 turn back to
        /// (5, about 0), X becomes 3, and turning forward gives about (0, 3).
        /// </summary>
        private static Position<double> GetUnrotatedPoint(Position<double> posPointOrig, int rotationAngle, double distance)
        {
            if (rotationAngle == 0)
            {
                return new Position<double>(distance, posPointOrig.Y);
            }
            Position<double> posTempPoint = RotateShapePointAroundOrigin(posPointOrig, -rotationAngle);
            posTempPoint.X = distance;
            return RotateShapePointAroundOrigin(posTempPoint, rotationAngle);
        }

        /// <summary>
        /// Same steps as GetUnrotatedPoint, but the Y in the turned frame is replaced; angle 0
        /// returns (X, distance).
        /// </summary>
        private static Position<double> GetUnrotatedPoint2(Position<double> posPointOrig, int rotationAngle, double distance)
        {
            if (rotationAngle == 0)
            {
                return new Position<double>(posPointOrig.X, distance);
            }
            Position<double> posTempPoint = RotateShapePointAroundOrigin(posPointOrig, -rotationAngle);
            posTempPoint.Y = distance;
            return RotateShapePointAroundOrigin(posTempPoint, rotationAngle);
        }
    }
}
