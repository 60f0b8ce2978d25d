/*
 * Keeps the position and status of one grading line point during a grading calculation, and writes
 * and reads that state as XML. Positions are held as absolute X/Y values with snapshots taken
 * before an update, before rasterizing and after rasterizing, plus per-axis flags that record
 * whether a value moved or was fixed. Methods that take a rotation angle work in a frame rotated
 * by that many degrees: a point is rotated by the negative angle, one component is read or
 * replaced, and the result is rotated back. An update cycle is framed by
 * PreResetForUpdateCalculation, which snapshots the current position and clears fixed and
 * monitoring state, and PostResetForUpdateCalculation, which clears the moved flags. Save writes
 * the state as attributes named after PropertyKey, and Load parses them back and reports problems
 * to FileReport.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;

using JetBrains.Annotations;

namespace Lanvemex.Vision.DataTypes
{
    /// <summary>
    /// JetBrains analyzer hint: a class marked with this attribute is expected to derive from
    /// GpGradingLineCalculatorInfoFactory. The attribute has no members, and nothing in the code
    /// here reads it at runtime.
    /// </summary>
    [BaseTypeRequired(typeof(GpGradingLineCalculatorInfoFactory))]
    internal sealed class GpGradingLineCalculatorInfoFactoryAttribute : System.Attribute
    {
    }

    /// <summary>
    /// JetBrains analyzer hint: a class marked with this attribute is expected to derive from
    /// GpGradingLineCalculatorInfoProvider. Like the factory marker, it has no members.
    /// </summary>
    [BaseTypeRequired(typeof(GpGradingLineCalculatorInfoProvider))]
    internal sealed class GpGradingLineCalculatorInfoProviderAttribute : System.Attribute
    {
    }


    /// <summary>
    /// Mutable per-point calculation state. Copy and CopyTo take the IGradingLineCalculatorInfo
    /// interface but act only when the other object is this concrete class. The distance getters
    /// read the other point only through the interface.
    /// </summary>
    internal sealed class GpGradingLineCalculatorInfo : IGradingLineCalculatorInfo, IDataContract
    {
        #region private member variables

        #region position

        /// <summary>
        /// Current absolute position. The X/Y setters, the rotated-axis setters,
        /// RestorePositionAfterRasterize, Copy and Load all end up writing these two fields.
        /// </summary>
        private double absPosX;
        private double absPosY;

        /// <summary>
        /// Result position after rasterizing. Init and PreResetForUpdateCalculation set it to 0;
        /// otherwise it changes only through its public setters, Copy/CopyTo or Load.
        /// </summary>
        private double absPosAfterRasterizeX;
        private double absPosAfterRasterizeY;

        /// <summary>
        /// Per-axis moved flags. A SetAndMove call sets one to true when it changes the value or is
        /// passed moved=true. They go back to false only through Init,
        /// PostResetForUpdateCalculation, Copy/CopyTo or Load.
        /// </summary>
        private bool isAbsPosMovedX;
        private bool isAbsPosMovedY;

        /// <summary>
        /// Copy of absPos taken by PreResetForUpdateCalculation or SetInitialAbsolut, so the
        /// position at the start of an update stays available after absPos changes.
        /// </summary>
        private double absPosBeforeUpdateX;
        private double absPosBeforeUpdateY;

        /// <summary>
        /// Per-axis fixed flags. The SetAndMove methods only ever set them to true; they return to
        /// false through the public setters, Init, PreResetForUpdateCalculation, a copy or Load.
        /// </summary>
        private bool isAbsPosFixedX;
        private bool isAbsPosFixedY;

        #endregion position

        #region monitor,xml,pointtype

        /// <summary>
        /// Target stitch counts. They are stored, copied, saved and loaded, but no calculation in
        /// this class reads them.
        /// </summary>
        private int targetStitchesX;
        private int targetStitchesY;

        /// <summary>
        /// Monitoring result: an exceed flag and per-axis stitch deviations.
        /// PreResetForUpdateCalculation resets them to false and 0 at the start of each update.
        /// </summary>
        private bool isMonitoringDistanceExceed;
        private int deviationStitchesX;
        private int deviationStitchesY;

        private ShapeLineErrorState shapelineErrorState;

        #endregion monitor,xml,pointtype

        /// <summary>
        /// Curve length in centimetres. Init resets it to 0, but PreResetForUpdateCalculation
        /// leaves it unchanged, so it carries over across update cycles.
        /// </summary>
        private double effectiveCurveLengthInCm;

        /// <summary>
        /// Keys for the shape line or mark and for the point. Unlike every other field, Init, Copy,
        /// CopyTo, Save and Load do not touch them.
        /// </summary>
        private Key16 shapeLineOrMarkKey, gpKey;

        /// <summary>
        /// Backup written by BackupPositionBeforeRasterize and read by
        /// RestorePositionAfterRasterize. It is copied and reset by Init, but Save does not write
        /// it.
        /// </summary>
        private double absPosBeforeRasterizeX;
        private double absPosBeforeRasterizeY;

        #endregion private member variables

        /// <summary>
        /// The member names are the XML attribute names used by Save and Load, so renaming a member
        /// changes the file format. Xa through CL take the values 0 to 16 implicitly, and v and V
        /// continue the sequence at 17 and 18.
        /// </summary>
        private enum PropertyKey
        {
            Xa, // AbsPosX
            Ya, // AbsPosY

            Xr, // AbsPosAfterRasterizeX
            Yr, // AbsPosAfterRasterizeY

            Xm, // IsAbsPosMovedX
            Ym, // IsAbsPosMovedY

            Xb, // AbsPosBeforeUpdateX
            Yb, // AbsPosBeforeUpdateY

            Xf, // IsAbsPosFixedX
            Yf, // IsAbsPosFixedY

            Tx, // TargetStitchesX
            Ty, // TargetStitchesY

            OD, // IsMonitoringDistanceExceed
            DX, // DeviationStitchesX
            DY, // DeviationStitchesY

            ES, // ShapelineErrorState 

            CL, // EffectiveCurveLengthInCm

            /// <summary>
            /// Two version attribute names that differ only in case. Enum.TryParse is case
            /// sensitive by default, so "v" and "V" parse to different members; Load reads v first
            /// and falls back to V.
            /// </summary>
            v = 17,
            V = 18,
        };


        /// <summary>
        /// Public setter, unlike the moved flags, so outside code can clear a fixed flag directly
        /// without any other state changing.
        /// </summary>
        public bool IsAbsPosFixedX
        {
            get { return isAbsPosFixedX; }
            set { isAbsPosFixedX = value; }
        }

        public bool IsAbsPosFixedY
        {
            get { return isAbsPosFixedY; }
            set { isAbsPosFixedY = value; }
        }

        /// <summary>
        /// Read-only from outside. Only the SetAndMove methods, Init,
        /// PostResetForUpdateCalculation, Copy/CopyTo and Load change the moved flags.
        /// </summary>
        public bool IsAbsPosMovedX
        {
            get { return isAbsPosMovedX; }
        }

        public bool IsAbsPosMovedY
        {
            get { return isAbsPosMovedY; }
        }

        /// <summary>
        /// Private setter. Callers set the snapshot through SetInitialAbsolutX or
        /// PreResetForUpdateCalculation, not directly.
        /// </summary>
        public double AbsPosBeforeUpdateX
        {
            get { return absPosBeforeUpdateX; }
            private set { absPosBeforeUpdateX = value; }
        }

        public double AbsPosBeforeUpdateY
        {
            get { return absPosBeforeUpdateY; }
            private set { absPosBeforeUpdateY = value; }
        }

        /// <summary>
        /// Builds a new Point from the two fields on each get. Point is a struct, so changing the
        /// returned value does not change this object.
        /// </summary>
        public Point AbsPosBeforeUpdate
        {
            get { return new Point(AbsPosBeforeUpdateX, AbsPosBeforeUpdateY); }
        }

        /// <summary>
        /// Private setter: outside code goes through the SetAndMove or SetAbsWithoutMovedFlag
        /// methods, which decide whether the moved flag is touched.
        /// </summary>
        public double AbsPosX
        {
            get { return absPosX; }
            private set { absPosX = value; }
        }

        public double AbsPosY
        {
            get { return absPosY; }
            private set { absPosY = value; }
        }

        /// <summary>
        /// Read-only. It holds whatever the last BackupPositionBeforeRasterize, Copy or Init left,
        /// which is 0 after Init.
        /// </summary>
        public double AbsPosBeforeRasterizeX
        {
            get { return absPosBeforeRasterizeX; }
        }

        public double AbsPosBeforeRasterizeY
        {
            get { return absPosBeforeRasterizeY; }
        }

        public Point AbsPosPoint
        {
            get { return new Point(absPosX, absPosY); }
        }

        public int TargetStitchesX
        {
            get { return targetStitchesX; }
            set { targetStitchesX = value; }
        }

        public int TargetStitchesY
        {
            get { return targetStitchesY; }
            set { targetStitchesY = value; }
        }

        /// <summary>
        /// Public setter that writes only this field; no moved or fixed flag changes.
        /// </summary>
        public double AbsPosAfterRasterizeX
        {
            get { return absPosAfterRasterizeX; }
            set { absPosAfterRasterizeX = value; }
        }

        public double AbsPosAfterRasterizeY
        {
            get { return absPosAfterRasterizeY; }
            set { absPosAfterRasterizeY = value; }
        }

        public Point AbsPosAfterRasterize
        {
            get { return new Point(absPosAfterRasterizeX, absPosAfterRasterizeY); }
        }

        public bool IsMonitoringDistanceExceed
        {
            get { return isMonitoringDistanceExceed; }
            set { isMonitoringDistanceExceed = value; }
        }

        public int DeviationStitchesX
        {
            get { return deviationStitchesX; }
            set { deviationStitchesX = value; }
        }

        public int DeviationStitchesY
        {
            get { return deviationStitchesY; }
            set { deviationStitchesY = value; }
        }

        public ShapeLineErrorState ShapelineErrorState
        {
            get { return shapelineErrorState; }
            set { shapelineErrorState = value; }
        }

        /// <summary>
        /// Must run before RestorePositionAfterRasterize for the restore to return to the current
        /// position. Without it, Restore writes whatever the backup holds, which is 0,0 after Init.
        /// </summary>
        public void BackupPositionBeforeRasterize()
        {
            absPosBeforeRasterizeX = absPosX;
            absPosBeforeRasterizeY = absPosY;
        }

        /// <summary>
        /// Writes the fields directly, so the moved and fixed flags stay as they were even if the
        /// position changes back.
        /// </summary>
        public void RestorePositionAfterRasterize()
        {
            absPosX = absPosBeforeRasterizeX;
            absPosY = absPosBeforeRasterizeY;
        }

        /// <summary>
        /// Sets every stored value to zero, false or None, including the rasterize backup. The two
        /// keys are left as they were.
        /// </summary>
        public void Init()
        {
            // position

            IsAbsPosFixedX = false;
            IsAbsPosFixedY = false;

            isAbsPosMovedX = false;
            isAbsPosMovedY = false;

            AbsPosBeforeUpdateX = 0.0;
            AbsPosBeforeUpdateY = 0.0;

            absPosX = 0.0;
            absPosY = 0.0;

            absPosAfterRasterizeX = 0.0;
            absPosAfterRasterizeY = 0.0;

            // monitor,xml,pointtype

            TargetStitchesX = 0;
            TargetStitchesY = 0;

            isMonitoringDistanceExceed = false;
            deviationStitchesX = 0;
            deviationStitchesY = 0;

            shapelineErrorState = ShapeLineErrorState.None;

            effectiveCurveLengthInCm = 0.0;

            absPosBeforeRasterizeX = 0.0;
            absPosBeforeRasterizeY = 0.0;
        }

        /// <summary>
        /// Starts an update cycle. The current position becomes the before-update snapshot, and the
        /// fixed flags, the rasterize result and the monitoring result are cleared. absPos itself
        /// and the moved flags are kept; the moved flags are cleared later by
        /// PostResetForUpdateCalculation.
        /// </summary>
        public void PreResetForUpdateCalculation()
        {
            // position

            IsAbsPosFixedX = false;
            IsAbsPosFixedY = false;

            AbsPosBeforeUpdateX = absPosX;
            AbsPosBeforeUpdateY = absPosY;

            absPosAfterRasterizeX = 0.0;
            absPosAfterRasterizeY = 0.0;

            // monitor,xml,pointtype

            IsMonitoringDistanceExceed = false;
            DeviationStitchesX = 0;
            DeviationStitchesY = 0;

            ShapelineErrorState = ShapeLineErrorState.None;
        }

        /// <summary>
        /// Clears only the moved flags, the part of the cycle state that
        /// PreResetForUpdateCalculation leaves in place.
        /// </summary>
        public void PostResetForUpdateCalculation()
        {
            isAbsPosMovedX = false;
            isAbsPosMovedY = false;
        }

        /// <summary>
        /// Copies every field except the two keys from another instance of this class. A null
        /// source or a different implementation of the interface makes the call return without
        /// changing anything.
        /// </summary>
        public void Copy(IGradingLineCalculatorInfo sourceItem)
        {
            var source = sourceItem as GpGradingLineCalculatorInfo;

            if (source == null)
            {
                return;
            }

            // position
            IsAbsPosFixedX = source.IsAbsPosFixedX;
            IsAbsPosFixedY = source.IsAbsPosFixedY;

            isAbsPosMovedX = source.isAbsPosMovedX;
            isAbsPosMovedY = source.isAbsPosMovedY;

            absPosBeforeUpdateX = source.absPosBeforeUpdateX;
            absPosBeforeUpdateY = source.absPosBeforeUpdateY;
            absPosX = source.absPosX;
            absPosY = source.absPosY;

            absPosAfterRasterizeX = source.absPosAfterRasterizeX;
            absPosAfterRasterizeY = source.absPosAfterRasterizeY;

            // monitor,xml,pointtype
            targetStitchesX = source.targetStitchesX;
            targetStitchesY = source.targetStitchesY;
            isMonitoringDistanceExceed = source.isMonitoringDistanceExceed;
            deviationStitchesX = source.deviationStitchesX;
            deviationStitchesY = source.deviationStitchesY;

            shapelineErrorState = source.shapelineErrorState;

            effectiveCurveLengthInCm = source.effectiveCurveLengthInCm;

            absPosBeforeRasterizeX = source.absPosBeforeRasterizeX;
            absPosBeforeRasterizeY = source.absPosBeforeRasterizeY;
        }

        /// <summary>
        /// Mirror of Copy with source and target swapped. It copies the same fields and also
        /// returns silently when the target is null or not this class.
        /// </summary>
        public void CopyTo(IGradingLineCalculatorInfo item)
        {
            var target = item as GpGradingLineCalculatorInfo;

            if (target == null)
            {
                return;
            }

            // position

            target.IsAbsPosFixedX = IsAbsPosFixedX;
            target.IsAbsPosFixedY = IsAbsPosFixedY;

            target.isAbsPosMovedX = isAbsPosMovedX;
            target.isAbsPosMovedY = isAbsPosMovedY;

            target.absPosBeforeUpdateX = absPosBeforeUpdateX;
            target.absPosBeforeUpdateY = absPosBeforeUpdateY;
            target.absPosX = absPosX;
            target.absPosY = absPosY;

            target.absPosAfterRasterizeX = absPosAfterRasterizeX;
            target.absPosAfterRasterizeY = absPosAfterRasterizeY;

            // monitor,xml,pointtype
            target.targetStitchesX = targetStitchesX;
            target.targetStitchesY = targetStitchesY;
            target.isMonitoringDistanceExceed = isMonitoringDistanceExceed;
            target.deviationStitchesX = deviationStitchesX;
            target.deviationStitchesY = deviationStitchesY;

            target.shapelineErrorState = shapelineErrorState;

            target.effectiveCurveLengthInCm = effectiveCurveLengthInCm;

            target.absPosBeforeRasterizeX = absPosBeforeRasterizeX;
            target.absPosBeforeRasterizeY = absPosBeforeRasterizeY;
        }

        /// <summary>
        /// Three independent steps. If the value differs (by Double.Equals), it is stored and the
        /// moved flag is set. moved=true sets the flag even when the value is unchanged. fix=true
        /// sets the fixed flag. Neither flag is cleared here. Example: with absPosX at 5, calling
        /// (5) changes nothing, while calling (6) stores 6 and sets isAbsPosMovedX.
        /// </summary>
        public void SetAndMoveAbsX(double val, bool fix = false, bool moved = false)
        {
            if (!absPosX.Equals(val))
            {
                AbsPosX = val;

                isAbsPosMovedX = true;
            }

            if (moved)
            {
                isAbsPosMovedX = true;
            }

            if (fix)
            {
                IsAbsPosFixedX = true;
            }
        }

        /// <summary>
        /// Y-axis twin of SetAndMoveAbsX with the same rules: a changed value or moved=true sets
        /// the moved flag, and fix=true sets the fixed flag.
        /// </summary>
        public void SetAndMoveAbsY(double val, bool fix = false, bool moved = false)
        {
            if (!absPosY.Equals(val))
            {
                AbsPosY = val;

                isAbsPosMovedY = true;
            }

            if (moved)
            {
                isAbsPosMovedY = true;
            }

            if (fix)
            {
                IsAbsPosFixedY = true;
            }
        }

        /// <summary>
        /// Handles X completely, then Y, each exactly as SetAndMoveAbsX and SetAndMoveAbsY would.
        /// The fix and moved arguments apply to both axes.
        /// </summary>
        public void SetAndMoveAbsPoint(Point val, bool fix = false, bool moved = false)
        {
            if (!absPosX.Equals(val.X))
            {
                AbsPosX = val.X;

                isAbsPosMovedX = true;
            }

            if (moved)
            {
                isAbsPosMovedX = true;
            }

            if (fix)
            {
                IsAbsPosFixedX = true;
            }

            if (!absPosY.Equals(val.Y))
            {
                AbsPosY = val.Y;

                isAbsPosMovedY = true;
            }

            if (moved)
            {
                isAbsPosMovedY = true;
            }

            if (fix)
            {
                IsAbsPosFixedY = true;
            }
        }

        /// <summary>
        /// Stores the value even when it is unchanged, and never touches the moved or fixed flags.
        /// </summary>
        public void SetAbsWithoutMovedFlagX(double val)
        {
            AbsPosX = val;
        }

        public void SetAbsWithoutMovedFlagY(double val)
        {
            AbsPosY = val;
        }

        /// <summary>
        /// Sets the current and before-update X to the same value, so the two start equal. The
        /// moved and fixed flags are left alone.
        /// </summary>
        public void SetInitialAbsolutX(double val)
        {
            AbsPosX = val;
            AbsPosBeforeUpdateX = val;
        }

        /// <summary>
        /// Y counterpart of SetInitialAbsolutX: the current and before-update Y become equal, and
        /// no flag changes.
        /// </summary>
        public void SetInitialAbsolutY(double val)
        {
            AbsPosY = val;
            AbsPosBeforeUpdateY = val;
        }

        public double EffectiveCurveLengthInCm
        {
            get
            {
                return effectiveCurveLengthInCm;
            }
            set
            {
                effectiveCurveLengthInCm = value;
            }
        }

        public Key16 ShapeLineOrMarkKey
        {
            get { return shapeLineOrMarkKey; }
            set { shapeLineOrMarkKey = value; }
        }

        public Key16 GpKey
        {
            get { return gpKey; }
            set { gpKey = value; }
        }

        /// <summary>回転していなければX座標が渡され、回転していればY座標も計算する</summary>
        public void SetHorizPosFromPointAndAddingAngledDistance(Point pt, double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            // With angle 0 this is just pt.X + distance. Otherwise pt's coordinate along the
            // rotated horizontal axis is measured and distance is added. This point is then moved
            // so its own rotated horizontal coordinate equals that sum, while its rotated vertical
            // coordinate stays. Example: angle 90, pt (0,1), distance 2, absPos (0,0): pt measures
            // 1, the target is 3, and absPos becomes about (0,3).
            if (rotationAngle == 0)
            {
                SetAndMoveAbsX(pt.X + distance, fix, setFixMoved);

                return;
            }

            var nowDistance = GetAngledDistanceToVerticalAxis(pt, rotationAngle);
            nowDistance += distance;

            SetHorizontalPositionAgainstVerticalAxis(nowDistance, rotationAngle, fix, setFixMoved);
        }

        /// <summary>回転していなければY座標が渡され、回転していればX座標も計算する</summary>
        public void SetVerticalPosFromPointAndAddingAngledDistance(Point pt, double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            // Vertical counterpart. With angle 0 the result is pt.Y + distance. Otherwise distance
            // is added along the rotated vertical axis, which can move X as well as Y.
            if (rotationAngle == 0)
            {
                SetAndMoveAbsY(pt.Y + distance, fix, setFixMoved);

                return;
            }

            var nowDistance = GetAngledDistanceToHorizontalAxis(pt, rotationAngle);
            nowDistance += distance;

            SetVerticalPositionAgainstHorizontalAxis(nowDistance, rotationAngle, fix, setFixMoved);
        }

        /// <summary>グレーディングラインの水平距離を求めます。X座標が渡され、回転していればY座標も計算する</summary>
        public double GetHorizonalDistance(IGradingLineCalculatorInfo gradingLineInfoRight, int rotationAngle)
        {
            // With angle 0 the result is signed (right minus this). With a nonzero angle,
            // HDisAngledDistanceToPointInDegree returns the absolute difference, so the sign is
            // lost.
            if (rotationAngle == 0)
            {
                return gradingLineInfoRight.AbsPosX - AbsPosX;
            }

            return HDisAngledDistanceToPointInDegree(AbsPosPoint, gradingLineInfoRight.AbsPosPoint, rotationAngle);
        }

        /// <summary>グレーディングラインの垂直距離を求めます。Y座標が渡され、回転していればX座標も計算する</summary>
        public double GetVerticalDistance(IGradingLineCalculatorInfo gradingLineInfoTop, int rotationAngle)
        {
            // Same pattern as GetHorizonalDistance on the vertical axis: signed top minus this for
            // angle 0, absolute rotated difference otherwise.
            if (rotationAngle == 0)
            {
                return gradingLineInfoTop.AbsPosY - AbsPosY;
            }

            return VDisAngledDistanceToPointInDegree(AbsPosPoint, gradingLineInfoTop.AbsPosPoint, rotationAngle);
        }

        /// <summary>回転していなければX座標が渡され、回転していればY座標も計算する</summary>
        public void SetHorizontalPositionAgainstVerticalAxis(double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            // Takes the current position into the rotated frame, sets its horizontal coordinate to
            // distance and rotates it back. X receives fix and setFixMoved. Y is written only when
            // rotated, and it passes its own current flags, so they keep their state while a
            // changed Y value still sets Y moved.
            var pt1 = AbsPosPoint;
            var ptSetPos = GetPointOfDistanceAgainstVerticalAxis(pt1, rotationAngle, distance);

            SetAndMoveAbsX(ptSetPos.X, fix, setFixMoved);

            if (rotationAngle != 0)
            {
                SetAndMoveAbsY(ptSetPos.Y, IsAbsPosFixedY, IsAbsPosMovedY);
            }
        }

        /// <summary>
        /// Same geometry as SetHorizontalPositionAgainstVerticalAxis, but writes through the
        /// flag-free setters, so no moved or fixed flag changes.
        /// </summary>
        public void SetHorizontalPositionAgainstVerticalAxisWithoutMovedFlag(double distance, int rotationAngle)
        {
            var pt1 = AbsPosPoint;
            var ptSetPos = GetPointOfDistanceAgainstVerticalAxis(pt1, rotationAngle, distance);

            SetAbsWithoutMovedFlagX(ptSetPos.X);

            if (rotationAngle != 0)
            {
                SetAbsWithoutMovedFlagY(ptSetPos.Y);
            }
        }

        /// <summary>回転していなければY座標が渡され、回転していればX座標も計算する</summary>
        public void SetVerticalPositionAgainstHorizontalAxis(double distance, int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            // Vertical counterpart. Y receives fix and setFixMoved, and X follows only when
            // rotated, keeping its own flags.
            var pt1 = AbsPosPoint;
            var ptSetPos = GetPointOfDistanceAgainstHorizontalAxis(pt1, rotationAngle, distance);

            SetAndMoveAbsY(ptSetPos.Y, fix, setFixMoved);

            if (rotationAngle != 0)
            {
                SetAndMoveAbsX(ptSetPos.X, IsAbsPosFixedX, IsAbsPosMovedX);
            }
        }

        /// <summary>
        /// Flag-free vertical version: the position moves to the rotated vertical distance, and no
        /// moved or fixed flag changes.
        /// </summary>
        public void SetVerticalPositionAgainstHorizontalAxisWithoutMovedFlag(double distance, int rotationAngle)
        {
            var pt1 = AbsPosPoint;
            var ptSetPos = GetPointOfDistanceAgainstHorizontalAxis(pt1, rotationAngle, distance);

            SetAbsWithoutMovedFlagY(ptSetPos.Y);
            if (rotationAngle != 0)
            {
                SetAbsWithoutMovedFlagX(ptSetPos.X);
            }
        }
      

        /// <summary>
        /// Distance 0 places the point on the vertical axis of the rotated frame. With angle 0 this
        /// sets X to 0 and leaves Y.
        /// </summary>
        public void SetOnVerticalAxis(int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            SetHorizontalPositionAgainstVerticalAxis(0.0, rotationAngle, fix, setFixMoved);
        }

        /// <summary>
        /// Distance 0 places the point on the horizontal axis of the rotated frame. With angle 0
        /// this sets Y to 0 and leaves X.
        /// </summary>
        public void SetOnHorizontalAxis(int rotationAngle, bool fix = false, bool setFixMoved = false)
        {
            SetVerticalPositionAgainstHorizontalAxis(0.0, rotationAngle, fix, setFixMoved);
        }

        /// <summary>
        /// Rotates pt1 about the origin by alpha degrees with x' = x·cos − y·sin and y' = y·cos +
        /// x·sin. Angle 0 returns the point unchanged, with no rounding. Example: alpha 90 turns
        /// (1,0) into about (0,1); X is a tiny nonzero value because cos 90° is not exactly 0 in
        /// double.
        /// </summary>
        public Point RotateShapePointAroundOrigin(Point pt1, int alpha)
        {
            if (alpha == 0)
            {
                return pt1;
            }

            Point result = new Point();

            double radians = Math.PI * alpha / 180.0;

            result.X = pt1.X * Math.Cos(radians) - pt1.Y * Math.Sin(radians);
            result.Y = pt1.Y * Math.Cos(radians) + pt1.X * Math.Sin(radians);

            return result;
        }

        /// <summary>
        /// Gives pt1's coordinate along the horizontal axis of a frame rotated by alpha, by
        /// rotating pt1 by −alpha and taking X. Example: alpha 90, (0,1) rotates to about (1,0), so
        /// the result is about 1.
        /// </summary>
        public double GetAngledDistanceToVerticalAxis(Point pt1, int alpha)
        {
				  if (alpha == 0)
            {
                return pt1.X;
            }

				  var targetPt = RotateShapePointAroundOrigin(pt1, -alpha);

				  return targetPt.X;
        }


        /// <summary>
        /// Gives the vertical coordinate in the rotated frame, found the same way. Example: alpha
        /// 90, (1,0) rotates by −90 to about (0,−1), so the result is about −1.
        /// </summary>
        public double GetAngledDistanceToHorizontalAxis(Point pt1, int alpha)
        {
				  if (alpha == 0)
            {
                return pt1.Y;
            }

				  var targetPt = RotateShapePointAroundOrigin(pt1, -alpha);

				  return targetPt.Y;
        }
        /// <summary>
        /// The schema version chooses the outcome. Version 0 writes nothing and returns null.
        /// Version_2_3_16_0 writes the version and every listed field. Any other version throws
        /// NotSupportedException. The rasterize backup and the two keys are not written.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var schemaType = schema.GetVersion(GradingLineCalculatorInfoType.GpGradingLineCalculatorInfo);

            if (schemaType != 0)
            {
                // The version is written under lowercase v; Load also accepts uppercase V.
                targetNode.SetAttributeValue(PropertyKey.v.ToString(), schemaType);

                if (schemaType == (int) GradingCalculatorSaveSchemaType.Version_2_3_16_0)
                {
                    // SetAttributeValue formats doubles invariantly and bools as "true"/"false".
                    // Load's invariant-culture double parsing and bool.TryParse read these back.
                    targetNode.SetAttributeValue(PropertyKey.Xa.ToString(), absPosX);
                    targetNode.SetAttributeValue(PropertyKey.Ya.ToString(), absPosY);

                    targetNode.SetAttributeValue(PropertyKey.Xr.ToString(), absPosAfterRasterizeX);
                    targetNode.SetAttributeValue(PropertyKey.Yr.ToString(), absPosAfterRasterizeY);

                    targetNode.SetAttributeValue(PropertyKey.Xm.ToString(), isAbsPosMovedX);
                    targetNode.SetAttributeValue(PropertyKey.Ym.ToString(), isAbsPosMovedY);

                    targetNode.SetAttributeValue(PropertyKey.Xb.ToString(), absPosBeforeUpdateX);
                    targetNode.SetAttributeValue(PropertyKey.Yb.ToString(), absPosBeforeUpdateY);

                    targetNode.SetAttributeValue(PropertyKey.Xf.ToString(), isAbsPosFixedX);
                    targetNode.SetAttributeValue(PropertyKey.Yf.ToString(), isAbsPosFixedY);

                    targetNode.SetAttributeValue(PropertyKey.Tx.ToString(), targetStitchesX);
                    targetNode.SetAttributeValue(PropertyKey.Ty.ToString(), targetStitchesY);

                    targetNode.SetAttributeValue(PropertyKey.OD.ToString(), isMonitoringDistanceExceed);
                    targetNode.SetAttributeValue(PropertyKey.DX.ToString(), deviationStitchesX);
                    targetNode.SetAttributeValue(PropertyKey.DY.ToString(), deviationStitchesY);

                    // An enum value is written as its member name, which the Enum.TryParse in Load
                    // reads back.
                    targetNode.SetAttributeValue(PropertyKey.ES.ToString(), shapelineErrorState);

                    targetNode.SetAttributeValue(PropertyKey.CL.ToString(), effectiveCurveLengthInCm);
                }
                else
                {
                    throw new NotSupportedException(string.Format("{0}.Save() : Unknown schema type '{1}'.", GetType().Name, schemaType));
                }

                return targetNode;
            }

            return null;
        }

        /// <summary>
        /// Reads the version from v, or from V if v is absent. A missing version records a schema
        /// error and returns false; any value other than 100 records a not-supported error and
        /// returns false. Otherwise each attribute overwrites its field, and fields with no
        /// attribute keep whatever they held before the call.
        /// </summary>
        public bool Load(XElement node)
        {
            int schemaType;
            int? tempSchemaType;

            tempSchemaType = node.ReadVersion(PropertyKey.v);

            if (!tempSchemaType.HasValue)
            {
                tempSchemaType = node.ReadVersion(PropertyKey.V);
            }

            if (!tempSchemaType.HasValue)
            {
                FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.eSchemaError, true);
                return false; 
            }

            schemaType = tempSchemaType.Value;

            // Only the stored version value 100 is accepted here; anything else goes to the
            // not-supported branch below.
            if (schemaType == 100) 
            {
                // ToList takes a snapshot of the attributes before the loop walks them.
                var targetAttributes = node.Attributes().ToList();

                foreach (var targetAttribute in targetAttributes)
                {
                    PropertyKey tempEnum;

                    // A name that is not exactly a member name (case sensitive) records an
                    // unknown-property warning and is skipped; loading continues.
                    if (!Enum.TryParse(targetAttribute.Name.LocalName, out tempEnum))
                    {
                        FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eUnknownPropertyName);
                        continue;
                    }

                    switch (tempEnum)
                    {
                        case PropertyKey.Xa:
                            {
                                // TryParse writes straight into the field and sets it to 0 or
                                // false when parsing fails. A bad value therefore still replaces
                                // the previous one, and only a warning is recorded; the same holds
                                // for every double and bool case below.
                                if (!Double.TryParse(targetAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out absPosX))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Ya:
                            {
                                if (!Double.TryParse(targetAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out absPosY))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Xr:
                            {
                                if (!Double.TryParse(targetAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out absPosAfterRasterizeX))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Yr:
                            {
                                if (!Double.TryParse(targetAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out absPosAfterRasterizeY))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Xm:
                            {
                                if (!bool.TryParse(targetAttribute.Value, out isAbsPosMovedX))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Ym:
                            {
                                if (!bool.TryParse(targetAttribute.Value, out isAbsPosMovedY))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Xb:
                            {
                                if (!Double.TryParse(targetAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out absPosBeforeUpdateX))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Yb:
                            {
                                if (!Double.TryParse(targetAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out absPosBeforeUpdateY))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Xf:
                            {
                                if (!bool.TryParse(targetAttribute.Value, out isAbsPosFixedX))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Yf:
                            {
                                if (!bool.TryParse(targetAttribute.Value, out isAbsPosFixedY))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.Tx:
                            {
                                if (!int.TryParse(targetAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out targetStitchesX))
                                {
                                    // Integer fields report parse failures as errors rather than
                                    // warnings. The field is still overwritten with 0, and Load
                                    // still returns true.
                                    FileReport.AddError(node.Name.LocalName, tempEnum, ErrorType.eConvertLoadData, true);
                                }

                                break;
                            }

                        case PropertyKey.Ty:
                            {
                                if (!int.TryParse(targetAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out targetStitchesY))
                                {
                                    FileReport.AddError(node.Name.LocalName, tempEnum, ErrorType.eConvertLoadData, true);
                                }

                                break;
                            }

                        case PropertyKey.OD:
                            {
                                if (!bool.TryParse(targetAttribute.Value, out isMonitoringDistanceExceed))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.DX:
                            {
                                if (!int.TryParse(targetAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out deviationStitchesX))
                                {
                                    FileReport.AddError(node.Name.LocalName, tempEnum, ErrorType.eConvertLoadData, true);
                                }

                                break;
                            }

                        case PropertyKey.DY:
                            {                               
                                if (!int.TryParse(targetAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out deviationStitchesY))
                                {
                                    FileReport.AddError(node.Name.LocalName, tempEnum, ErrorType.eConvertLoadData, true);
                                }

                                break;
                            }

                        case PropertyKey.ES:
                            {
                                // Parses the member name that Save wrote. On failure the field
                                // becomes the enum value 0 and a warning is recorded.
                                if (!Enum.TryParse(targetAttribute.Value, out shapelineErrorState))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        case PropertyKey.CL:
                            {
                                if (!Double.TryParse(targetAttribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out effectiveCurveLengthInCm))
                                {
                                    FileReport.AddWarning(node.Name.LocalName, targetAttribute.Name.LocalName, WarningType.eConvertLoadData);
                                }

                                break;
                            }

                        // The version attributes were already read before the loop, so they are
                        // skipped here.
                        case PropertyKey.v:
                            {
                                break;
                            }

                        case PropertyKey.V:
                            {
                                break;
                            }

                        // Reached by any parsed PropertyKey value not listed above; it is only
                        // recorded as a warning.
                        default:
                            {
                                //この場合大元こわれているためErrorの可能性あり
                                FileReport.AddWarning(node.Name.LocalName, tempEnum.ToString(), WarningType.eUnknownLoadData);

                                break;
                            }
                    }
                }
            }
            else
            {
                // The message comes from Text(252). Load stops without reading any attribute and
                // reports failure.
                FileReport.AddError(node.Name.LocalName, new Text(252).GetText(), ErrorType.eNotSupported, true);

                return false;
            }

            return true;
        }

        #region private method

        /// <summary>
        /// Horizontal separation of the two points in a frame rotated by angle. It is signed with
        /// angle 0 and absolute otherwise. Example: angle 90, pt1 (0,0), pt2 (0,2): rotating by −90
        /// gives (0,0) and about (2,0), so the result is 2.
        /// </summary>
        private double HDisAngledDistanceToPointInDegree(Point pt1, Point pt2, int angle)
        {
            if (angle == 0)
            {
                return pt2.X - pt1.X;
            }

            var targetPt1 = RotateShapePointAroundOrigin(pt1, -angle);
            var targetPt2 = RotateShapePointAroundOrigin(pt2, -angle);

            return Math.Abs(targetPt2.X - targetPt1.X);
        }

        /// <summary>
        /// Vertical separation in the rotated frame, signed with angle 0 and absolute otherwise.
        /// Example: angle 90, pt1 (0,0), pt2 (2,0): pt2 rotates to about (0,−2), so the result is
        /// 2.
        /// </summary>
        private double VDisAngledDistanceToPointInDegree(Point pt1, Point pt2, int angle)
        {
            if (angle == 0)
            {
                return pt2.Y - pt1.Y;
            }

            var targetPt1 = RotateShapePointAroundOrigin(pt1, -angle);
            var targetPt2 = RotateShapePointAroundOrigin(pt2, -angle);

            return Math.Abs(targetPt2.Y - targetPt1.Y);
        }

        /// <summary>
        /// Keeps basePt's rotated vertical coordinate and replaces its rotated horizontal one with
        /// setDistance. Example: angle 90, basePt (0,0), setDistance 3: the rotated point (0,0)
        /// becomes (3,0) and rotates back to about (0,3).
        /// </summary>
        private Point GetPointOfDistanceAgainstVerticalAxis(Point basePt, int angle, double setDistance)
        {            
            if (angle == 0)
            {
                return new Point(setDistance, basePt.Y);
            }

            var targetPt1 = RotateShapePointAroundOrigin(basePt, -angle);
            targetPt1.X = setDistance;
            var ptSetPosOfDistanceAgainstHorizontalAxis = RotateShapePointAroundOrigin(targetPt1, angle);

            return ptSetPosOfDistanceAgainstHorizontalAxis;
        }

        /// <summary>
        /// Keeps basePt's rotated horizontal coordinate and replaces its rotated vertical one with
        /// setDistance. With angle 0 this is (basePt.X, setDistance).
        /// </summary>
        private Point GetPointOfDistanceAgainstHorizontalAxis(Point basePt, int angle, double setDistance)
        {
            if (angle == 0)
            {
                return new Point(basePt.X, setDistance);
            }

            var targetPt1 = RotateShapePointAroundOrigin(basePt, -angle);
            targetPt1.Y = setDistance;
            var ptSetPosOfDistanceAgainstHorizontalAxis = RotateShapePointAroundOrigin(targetPt1, angle);

            return ptSetPosOfDistanceAgainstHorizontalAxis;
        }
        #endregion private method
    }
}
