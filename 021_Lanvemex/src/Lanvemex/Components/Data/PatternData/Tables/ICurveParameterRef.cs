using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ICurveParameterRef : IDataContractRef
    {
        void CopyTo([NotNull] ICurveParameterRef target);

        HeightCalculationKind HeightCalculationKind { get; set; }

        byte HeightFactor { get; set; }

        byte HeightOffset { get; set; }

        int CountStepMarksFairIsle { get; set; }

        int CountStepsFairIsle { get; set; }

        ShapeMultiStepCountType CountTypeFairIsle { get; set; }

        bool IsBindOffAndNarrowingInOneRow { get; set; }

        bool IsCurveBindOffAllowed { get; set; }

        int MinStepHeightAtEnd { get; set; }

        int MinStepHeightNarrowing { get; set; }

        int MinStepHeightWidening { get; set; }

        double PercentualBindOffWidth { get; set; }

        int BindOffWidthInStitches { get; set; }

        bool IsFixedBindOffWidthInStitches { get; set; }

        /// <summary>
        /// Never null; an empty array means no predefined base points.
        /// </summary>
        [NotNull]
        Position<int>[] PredefinedStepsBasePoints { get; set; }

        RibType RibType { get; set; }

        /// <summary>
        /// Read only here, unlike RibType.
        /// </summary>
        int RibWidth { get; }

        int StepWidthNarrowing { get; set; }

        int StepWidthNarrowingMax { get; set; }

        int StepWidthNarrowingUpperLimit { get; set; }

        int StepWidthWidening { get; set; }

        int StepWidthWideningMax { get; set; }

        int StepWidthWideningUpperLimit { get; set; }

        SteppingHeight SteppingHeightOption { get; set; }
        event EventHandler<EventArgs<CurveParameterRefProperties>> Changed;

        /// <summary>The stepping of a line made from grading steps (the single shape business's stepping lines): its first and last row, step count, direction, base height, whether it is fixed and its step width; kept as set.</summary>
        int StartRow { get; set; }
        int EndRow { get; set; }
        int StepCount { get; set; }
        byte Direction { get; set; }
        double BaseHeight { get; set; }
        bool IsFixed { get; set; }
        double StepWidth { get; set; }
        /// <summary>
        /// The seam's width, corner type and offset the pooled template 77 gives a line's curve
        /// parameter (the template 73's Seam); each keeps what is set.
        /// </summary>
        int SeamWidth { get; set; }

        int SeamCornerType { get; set; }

        int SeamOffset { get; set; }
    }
}
