/*
 * Holds the settings used when a line object's curve is turned into steps: height calculation,
 * Fair Isle step counts, bind-off behaviour, minimum step heights, step widths, and the point,
 * curve and notch values for each end. Every member is an auto-property with no validation, so
 * callers must keep values and combinations consistent themselves. The constructor sets only a few
 * defaults, and every other member starts at its type's default value.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Reine Datenklasse
    /// </summary>
    public class LineObjectCurveParameter
    {

        /// <summary>
        /// Sets defaults only for height calculation, Fair Isle counts, stepping height and curve
        /// bind-off. Every other member stays zero, false or null, so PredefinedStepsBasePoints is
        /// null until it is assigned.
        /// </summary>
        public LineObjectCurveParameter ()
        {
            // first value in dropdown list
            this.HeightCalculationKind = 0;
            this.HeightFactor = 0;
            this.CountStepsFairIsle = 0;

            this.CountTypeFairIsle = ShapeMultiStepCountType.Always;
            // The stepping height default is given as the underlying enum value 2 rather than as a
            // named member.
            this.SteppingHeightOption = ( SteppingHeight ) 2;

            // Curve bind-off is the only flag switched on by default, so
            // IsBindOffAndNarrowingInOneRow and IsFixedBindOffWidthInStitches start as false.
            this.IsCurveBindOffAllowed = true;

        }


        public HeightCalculationKind HeightCalculationKind { get; set; }

        /// <summary>
        /// Stored as a byte, like HeightOffset below, so it only holds values from 0 to 255.
        /// </summary>
        public byte HeightFactor { get; set; }

        public byte HeightOffset { get; set; }


        public int CountStepMarksFairIsle { get; set; }

        public int CountStepsFairIsle { get; set; }

        public ShapeMultiStepCountType CountTypeFairIsle { get; set; }


        public bool IsBindOffAndNarrowingInOneRow { get; set; }

        public bool IsCurveBindOffAllowed { get; set; }


        public int MinStepHeightAtEnd { get; set; }

        public int MinStepHeightNarrowing { get; set; }

        public int MinStepHeightWidening { get; set; }


        /// <summary>
        /// The percentage and the stitch count are stored independently, and nothing in this class
        /// ties either one to IsFixedBindOffWidthInStitches.
        /// </summary>
        public double PercentualBindOffWidth { get; set; }

        public int BindOffWidthInStitches { get; set; }

        public bool IsFixedBindOffWidthInStitches { get; set; }


        /// <summary>
        /// Null unless set, so readers must check it before indexing.
        /// </summary>
        public Position<int>[] PredefinedStepsBasePoints { get; set; }

        public RibType RibType { get; set; }


        /// <summary>
        /// Narrowing and widening each have a width, a maximum and an upper limit, and no ordering
        /// between these three is enforced here.
        /// </summary>
        public int StepWidthNarrowing { get; set; }

        public int StepWidthNarrowingMax { get; set; }

        public int StepWidthNarrowingUpperLimit { get; set; }

        public int StepWidthWidening { get; set; }

        public int StepWidthWideningMax { get; set; }

        public int StepWidthWideningUpperLimit { get; set; }

        public SteppingHeight SteppingHeightOption { get; set; }

        // The point form, curve form and notch values copied from the shape line
        // (IShapeLines.GetShapeLineCurveParameter), each kept as set.
        public Key16 PointFormKeyIn { get; set; }

        public double PointFormRadiusIn { get; set; }

        public double PointFormRatioIn { get; set; }

        public double PointFromRatioOut { get; set; }

        public Key16 PointFormKeyOut { get; set; }

        public double PointFormRadiusOut { get; set; }

        public double PointFormAngleOut { get; set; }

        public Key16 CurveFormKeyIn { get; set; }

        public double CurveFormRadiusIn { get; set; }

        public double CurveFormRatioRadiusST1 { get; set; }

        public double CurveFormRatioRadiusST2 { get; set; }

        public Key16 CurveFormKeyOut { get; set; }

        public double CurveFormRadiusOut { get; set; }

        public double CurveFormAngleOut { get; set; }

        /// <summary>
        /// The NotchIn members and the NotchOut members form two parallel sets that carry the same
        /// fields for each end.
        /// </summary>
        public double NotchInFromRatio { get; set; }

        public double NotchInFromOffsetX { get; set; }

        public Key16 NotchInFromKey { get; set; }

        public bool NotchInFromRatioLine { get; set; }

        public int NotchInChoiceLine { get; set; }

        public Key16 NotchInKey { get; set; }

        public bool NotchInFlagPrintHorz { get; set; }

        public bool NotchInFlagPrintVert { get; set; }

        public bool NotchInPlus { get; set; }

        public double NotchInPointIDX { get; set; }

        public double NotchInPointIDY { get; set; }

        public double NotchOutFromRatio { get; set; }

        public double NotchOutFromOffsetX { get; set; }

        public Key16 NotchOutFromKey { get; set; }

        public bool NotchOutFromRatioLine { get; set; }

        public int NotchOutChoiceLine { get; set; }

        public Key16 NotchOutKey { get; set; }

        public bool NotchOutFlagPrintHorz { get; set; }

        public bool NotchOutFlagPrintVert { get; set; }

        public bool NotchOutPlus { get; set; }

        public double NotchOutPointIDX { get; set; }

        public double NotchOutPointIDY { get; set; }
    }
}
