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
        /// Constructor defaults. Properties not set here keep the BRASAREL defaults: 0 for numbers,
        /// false for flags, null for PredefinedStepsBasePoints.
        /// </summary>
        public LineObjectCurveParameter ()
        {
            // first value in dropdown list
            this.HeightCalculationKind = ( HeightCalculationKind ) 0;
            // HeightFactor and HeightOffset are bytes, so each holds 0 to 255 only.
            this.HeightFactor = 0;
            this.CountStepsFairIsle = 0;

            // The fair-isle step count type starts as Always, while the step count starts at 0.
            this.CountTypeFairIsle = ShapeMultiStepCountType.Always;
            // Casts the raw value 2 to SteppingHeight, so the default follows that enum's
            // numbering and changes if its members are renumbered.
            this.SteppingHeightOption = ( SteppingHeight ) 2;

            // This is the only flag that starts as true. Curve bind-off is allowed unless a caller
            // turns it off.
            this.IsCurveBindOffAllowed = true;

        }


        public HeightCalculationKind HeightCalculationKind { get; set; }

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


        public double PercentualBindOffWidth { get; set; }

        public int BindOffWidthInStitches { get; set; }

        public bool IsFixedBindOffWidthInStitches { get; set; }


        public Position<int>[] PredefinedStepsBasePoints { get; set; }

        public RibType RibType { get; set; }


        public int StepWidthNarrowing { get; set; }

        public int StepWidthNarrowingMax { get; set; }

        public int StepWidthNarrowingUpperLimit { get; set; }

        public int StepWidthWidening { get; set; }

        public int StepWidthWideningMax { get; set; }

        public int StepWidthWideningUpperLimit { get; set; }

        public SteppingHeight SteppingHeightOption { get; set; }
    }
}
