/*
 * Bindable view of curve parameters used in shaping. It covers bind-off width as a stitch count
 * and as a percentage, Fair Isle step counts, minimum step heights, and step widths for narrowing
 * and widening with their max and upper limit values. Every member except RibWidth is settable,
 * and ItemChanged reports changes typed by CurveParameterRefProperties.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface ICurveParameterRefViewModel : IRepositoryBindingBase
    {
        int BindOffWidthInStitches { get; set; }

        int CountStepMarksFairIsle { get; set; }

        int CountStepsFairIsle { get; set; }

        ShapeMultiStepCountType CountTypeFairIsle { get; set; }

        HeightCalculationKind HeightCalculationKind { get; set; }

        /// <summary>
        /// HeightFactor and HeightOffset are bytes, limited to 0 to 255, unlike the int step
        /// values.
        /// </summary>
        byte HeightFactor { get; set; }

        byte HeightOffset { get; set; }

        bool IsBindOffAndNarrowingInOneRow { get; set; }

        bool IsCurveBindOffAllowed { get; set; }

        bool IsFixedBindOffWidthInStitches { get; set; }

        int MinStepHeightAtEnd { get; set; }

        int MinStepHeightNarrowing { get; set; }

        int MinStepHeightWidening { get; set; }

        double PercentualBindOffWidth { get; set; }

        Position<int>[] PredefinedStepsBasePoints { get; set; }

        RibType RibType { get; set; }

        /// <summary>
        /// RibWidth has no setter while RibType has one, so callers can change the rib type but can
        /// only read the width.
        /// </summary>
        int RibWidth { get; }

        SteppingHeight SteppingHeightOption { get; set; }

        int StepWidthNarrowing { get; set; }

        int StepWidthNarrowingMax { get; set; }

        int StepWidthNarrowingUpperLimit { get; set; }

        int StepWidthWidening { get; set; }

        int StepWidthWideningMax { get; set; }

        int StepWidthWideningUpperLimit { get; set; }

        event EventHandler<EventArgs<CurveParameterRefProperties>> ItemChanged;
    }
}
