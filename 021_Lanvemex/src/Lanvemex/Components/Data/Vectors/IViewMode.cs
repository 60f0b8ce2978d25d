/*
 * Declares how a view mode is read and set. It has three layers: Background and MiddleHorizontal
 * are ViewModeParameter values and Foreground is a ViewModeForegroundParameter. The layers can be
 * set one at a time through the properties, together through SetViewModeParameters, or as one
 * ViewModeParameterCombination. Both setters take suppressChange, which is false by default.
 */
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.Vectors
{
    /// <remarks>
    /// This interface is NOT XTerminal-relevant.
    /// </remarks>
    [Guid("3AE4704D-ED29-4B0E-9F76-E196AF10231C")]
    public interface IViewMode
    {
        /// <summary>
        /// Only the background is required. SetViewModeParameters(ViewModeParameter.YarnColors)
        /// passes None for foreground and middle horizontal, and false for suppressChange.
        /// </summary>
        void SetViewModeParameters(ViewModeParameter newBackground, ViewModeForegroundParameter newForeground = ViewModeForegroundParameter.None, ViewModeParameter newMiddleHorizontal = ViewModeParameter.None, bool suppressChange = false);

        void SetViewModeParameter(ViewModeParameterCombination combination, bool suppressChange = false);

        /// <summary>
        /// Returns the same combination type that SetViewModeParameter accepts.
        /// </summary>
        ViewModeParameterCombination GetViewModeParameter();

        ViewModeParameter Background { get; set; }

        ViewModeForegroundParameter Foreground { get; set; }

        ViewModeParameter MiddleHorizontal { get; set; }

    }

    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum ViewModeForegroundParameter
    {
        /// <summary>
        /// Same-named members differ in value between the two enums. For example,
        /// KnittingElementColors is 5 here and 7 in ViewModeParameter, so a numeric cast from one
        /// enum to the other lands on a different member. Here most color kinds come as separate
        /// Front and Rear members, and the list ends with White at 40.
        /// </summary>
        None,
        YarnColorsFront,
        YarnColorsRear,
        YarnMainColorsFront,
        YarnMainColorsRear,
        KnittingElementColors,
        StitchLengthColorsNeedleFront,
        StitchLengthColorsNeedleRear,
        StitchLengthColorsControlFront,
        StitchLengthColorsControlRear,
        StitchLengthColorsNeedleControlFront,
        StitchLengthColorsNeedleControlRear,
        StitchLengthSecondColorsNeedleFront,
        StitchLengthSecondColorsNeedleRear,
        StitchLengthSecondColorsControlFront,
        StitchLengthSecondColorsControlRear,
        StitchLengthSecondColorsNeedleControlFront,
        StitchLengthSecondColorsNeedleControlRear,
        ReclaimingFront,
        ReclaimingRear,
        TakeDownMain,
        TakeDownAuxiliary,
        CarriageSpeed,
        RackingCorrection,
        YarnCarrierCorrection,
        YarnCarrierStaggering,
        PlattingOffset,
        Cycles,
        SintralPrint,
        YcPreset,
        CarriageDirection,
        Stroke,
        KnittingSystem,
        HoldDownFront,
        HoldDownRear,
        TakeDownMainOpen,
        Comb,
        SintralFunction,
        RackingRearType,
        RackingRearValue,
        White,
    }

    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum ViewModeParameter
    {
        /// <summary>
        /// Here colors come whole or as FrontOnly and RearOnly variants, reclaiming and hold-down
        /// are single members, and the list ends with Black at 38.
        /// </summary>
        None,
        YarnColors,
        YarnColorsFrontOnly,
        YarnColorsRearOnly,
        YarnMainColors,
        YarnMainColorsFrontOnly,
        YarnMainColorsRearOnly,
        KnittingElementColors,
        StitchLengthColorsNeedle,
        StitchLengthColorsNeedleFrontOnly,
        StitchLengthColorsNeedleRearOnly,
        StitchLengthColorsControl,
        StitchLengthColorsNeedleControl,
        StitchLengthSecondColorsNeedle,
        StitchLengthSecondColorsNeedleFrontOnly,
        StitchLengthSecondColorsNeedleRearOnly,
        StitchLengthSecondColorsControl,
        StitchLengthSecondColorsNeedleControl,
        TakeDownMain,
        TakeDownAuxiliary,
        CarriageSpeed,
        Reclaiming,
        RackingCorrection,
        YarnCarrierCorrection,
        YarnCarrierStaggering,
        PlattingOffset,
        Cycles,
        SintralPrint,
        YcPreset,
        CarriageDirection,
        Stroke,
        KnittingSystem,
        HoldDown,
        TakeDownMainOpen,
        Comb,
        SintralFunction,
        RackingRearType,
        RackingRearValue,
        Black,
    }
}
