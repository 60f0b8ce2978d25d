/*
 * Holds the state a grading line or point keeps while its absolute position is calculated: the
 * current position, copies taken before an update and before rasterizing, the position and target
 * stitches after rasterizing, deviations and an error state. Positions can be read as separate X
 * and Y doubles or as System.Windows Point values. The setters place a position directly, from a
 * point plus an angled distance, or against the opposite axis. Each of these takes a whole-number
 * rotation angle and optional fix flags.
 */
using System.Windows;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IGradingLineCalculatorInfo : IDataContract
    {
        bool IsAbsPosFixedX { get; set; }

        bool IsAbsPosFixedY { get; set; }

        bool IsAbsPosMovedX { get; }

        bool IsAbsPosMovedY { get; }

        double AbsPosBeforeUpdateX { get; }
        
        double AbsPosBeforeUpdateY { get; }

        Point AbsPosBeforeUpdate { get; }

        double AbsPosX { get; }

        double AbsPosY { get; }

        double AbsPosBeforeRasterizeX { get; }

        double AbsPosBeforeRasterizeY { get; }

        Point AbsPosPoint { get; }

        int TargetStitchesX { get; set; }

        int TargetStitchesY { get; set; }

        double AbsPosAfterRasterizeX { get; set; }

        double AbsPosAfterRasterizeY { get; set; }

        Point AbsPosAfterRasterize { get; }

        bool IsMonitoringDistanceExceed { get; set; }

        int DeviationStitchesX { get; set; }

        int DeviationStitchesY { get; set; }

        ShapeLineErrorState ShapelineErrorState { get; set; }

        void Init();

        void PreResetForUpdateCalculation();
        void PostResetForUpdateCalculation();
        
        /// <summary>
        /// BackupPositionBeforeRasterize and RestorePositionAfterRasterize take no parameters, so
        /// the copy they work with is held by the item itself, and the BeforeRasterize getters
        /// expose it.
        /// </summary>
        void BackupPositionBeforeRasterize();

        void RestorePositionAfterRasterize();

        /// <summary>
        /// Copy pulls values from sourceItem into this item, while CopyTo pushes this item's values
        /// into the given one.
        /// </summary>
        void Copy(IGradingLineCalculatorInfo sourceItem);

        void CopyTo(IGradingLineCalculatorInfo item);

        /// <summary>
        /// fix and setFixMoved default to false. The fixed flags can also be set directly through
        /// IsAbsPosFixedX/Y, but the moved flags have only getters here.
        /// </summary>
        void SetAndMoveAbsX(double val, bool fix = false, bool setFixMoved = false);

        void SetAndMoveAbsY(double val, bool fix = false, bool setFixMoved = false);

        /// <summary>
        /// In the point form the last flag is named moved rather than setFixMoved, so a caller
        /// passing it by name must use that name.
        /// </summary>
        void SetAndMoveAbsPoint(Point val, bool fix = false, bool moved = false);

        void SetAbsWithoutMovedFlagX(double val);

        void SetAbsWithoutMovedFlagY(double val);

        void SetInitialAbsolutX(double val);

        void SetInitialAbsolutY(double val);

        /// <summary>
        /// It allows to replace the combination of SetAbsWithoutMovedFlagX and CalculatedCurveLengthInCm by one function
        /// </summary>
        double EffectiveCurveLengthInCm { get; set; }

        /// <summary>
        /// rotationAngle is an int, so angles here are whole numbers, as are the alpha arguments of
        /// the rotation helpers below.
        /// </summary>
        void SetHorizPosFromPointAndAddingAngledDistance(Point pt, double distance, int rotationAngle,
            bool fix = false, bool setFixMoved = false);

        void SetVerticalPosFromPointAndAddingAngledDistance(Point pt, double distance, int rotationAngle,
            bool fix = false, bool setFixMoved = false);

        /// <summary>
        /// Measures against another item of this interface rather than a point, under the same
        /// rotation angle.
        /// </summary>
        double GetHorizonalDistance(IGradingLineCalculatorInfo gradingLineInfoRight, int rotationAngle);

        double GetVerticalDistance(IGradingLineCalculatorInfo gradingLineInfoTop, int rotationAngle);

        void SetHorizontalPositionAgainstVerticalAxis(double distance, int rotationAngle, 
            bool fix = false, bool setFixMoved = false);

        void SetVerticalPositionAgainstHorizontalAxis(double distance, int rotationAngle,
            bool fix = false, bool setFixMoved = false);

        void SetHorizontalPositionAgainstVerticalAxisWithoutMovedFlag(double distance, int rotationAngle);

        void SetVerticalPositionAgainstHorizontalAxisWithoutMovedFlag(double distance, int rotationAngle);

        #region short helper functions

        void SetOnVerticalAxis(int rotationAngle, bool fix = false, bool setFixMoved = false);

        void SetOnHorizontalAxis(int rotationAngle, bool fix = false, bool setFixMoved = false);

        Point RotateShapePointAroundOrigin(Point pt1, int alpha);

        double GetAngledDistanceToVerticalAxis(Point pt1, int alpha);

        double GetAngledDistanceToHorizontalAxis(Point pt1, int alpha);
        #endregion
        /// <remarks>
        /// Only used during import from 2000 files.
        /// Set as soon as ShapeLine is created and as soon as ShapeMark is created
        /// </remarks>
        Key16 ShapeLineOrMarkKey { get; set; }

        /// <remarks>
        /// Only used during import from 2000 files.
        /// Set when ConcreteGradingLine is created and as soon as ConcreteGradingPoint is created
        /// </remarks>
        Key16 GpKey { get; set; }
    }
}
