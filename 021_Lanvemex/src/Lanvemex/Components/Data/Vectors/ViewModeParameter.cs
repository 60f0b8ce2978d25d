/*
 * Maps each ViewModeParameter value to an image key, a translation key and a TableKind, in the
 * same shape as the foreground mapping but for an enum that uses single members and front-only or
 * rear-only forms instead of front and rear pairs. The three extension methods share no state and
 * do not call each other. GetImageKey throws for values it has no case for, GetTableKind returns
 * TableKind.Other for them, and GetTranslationKey works for any value because it only uses the
 * enum's text.
 */
namespace Lanvemex.Components.Data.Vectors
{
    using System;

    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Represents an extension class for <see cref="ViewModeParameter"/>.
    /// </summary>
    public static class ViewModeParameterExtension
    {
        /// <summary>
        /// Gets the name of the image by given parameter.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns>Returns the image key for the specified parameter.</returns>
        /// <exception cref="ArgumentOutOfRangeException">param;Param is not supported</exception>
        public static string GetImageKey(this ViewModeParameter param)
        {
            // Several members collapse onto one key, so the key identifies a family of views
            // rather than a single parameter.
            switch (param)
            {
            case ViewModeParameter.None:
                return string.Empty;
            case ViewModeParameter.YarnColors:
            case ViewModeParameter.YarnColorsFrontOnly:
            case ViewModeParameter.YarnColorsRearOnly:
                return "YarnColors";
            case ViewModeParameter.YarnMainColors:
            case ViewModeParameter.YarnMainColorsFrontOnly:
            case ViewModeParameter.YarnMainColorsRearOnly:
                return "YarnMainColors";
            case ViewModeParameter.KnittingElementColors:
                return "KnittingElementColors";
            // All five first stitch-length variants, needle, control, needle-control and the
            // front-only and rear-only needle forms, share the single key
            // "StitchLengthColorsNeedleControl", unlike the foreground mapping, which splits them
            // by side.
            case ViewModeParameter.StitchLengthColorsNeedle:
            case ViewModeParameter.StitchLengthColorsNeedleFrontOnly:
            case ViewModeParameter.StitchLengthColorsNeedleRearOnly:
            case ViewModeParameter.StitchLengthColorsControl:
            case ViewModeParameter.StitchLengthColorsNeedleControl:
                return "StitchLengthColorsNeedleControl";
            // The second stitch-length colours follow the same rule, all five yielding
            // "StitchLengthSecondColorsNeedleControl".
            case ViewModeParameter.StitchLengthSecondColorsNeedle:
            case ViewModeParameter.StitchLengthSecondColorsNeedleFrontOnly:
            case ViewModeParameter.StitchLengthSecondColorsNeedleRearOnly:
            case ViewModeParameter.StitchLengthSecondColorsControl:
            case ViewModeParameter.StitchLengthSecondColorsNeedleControl:
                return "StitchLengthSecondColorsNeedleControl";
            case ViewModeParameter.TakeDownMain:
                return "TakeDownMain";
            case ViewModeParameter.TakeDownAuxiliary:
                return "TakeDownAuxiliary";
            case ViewModeParameter.CarriageSpeed:
                return "CarriageSpeed";
            // Some keys differ from member names: Reclaiming gives "ReclaimingMain",
            // TakeDownMainOpen below gives "TakeDownVirtual", and the RackingRear members give
            // keys starting with "RackingValue".
            case ViewModeParameter.Reclaiming:
                return "ReclaimingMain";
            case ViewModeParameter.RackingCorrection:
                return "RackingCorrection";
            case ViewModeParameter.YarnCarrierCorrection:
                return "YarnCarrierCorrection";
            case ViewModeParameter.YarnCarrierStaggering:
                return "YarnCarrierStaggering";
            case ViewModeParameter.PlattingOffset:
                return "PlattingOffset";
            case ViewModeParameter.Cycles:
                return "Cycles";
            case ViewModeParameter.SintralPrint:
                return "SintralPrint";
            case ViewModeParameter.YcPreset:
                return "YcPreset";
            case ViewModeParameter.CarriageDirection:
                return "CarriageDirection";
            case ViewModeParameter.Stroke:
                return "Stroke";
            case ViewModeParameter.KnittingSystem:
                return "KnittingSystem";
            // HoldDown has a single key here, while the foreground mapping splits it into
            // "HoldDownReal" and "HoldDownVirtual".
            case ViewModeParameter.HoldDown:
                return "HoldDown";
            case ViewModeParameter.TakeDownMainOpen:
                return "TakeDownVirtual";
            case ViewModeParameter.Comb:
                return "Comb";
            case ViewModeParameter.SintralFunction:
                return "SintralFunction";
            case ViewModeParameter.RackingRearType:
                return "RackingValueType";
            case ViewModeParameter.RackingRearValue:
                return "RackingValueValue";
            // Unhandled values throw what ExceptionFactory.Create builds from the argument name
            // and value; for example, casting an integer with no matching member to
            // ViewModeParameter and calling this method ends here.
            default:
                throw ExceptionFactory.Create("param", param);
            }
        }

        /// <summary>
        /// Gets the translation key for the image by given parameter.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns>Returns The translation key.</returns>
        public static string GetTranslationKey(this ViewModeParameter param)
        {
            // The enum's member name is appended, e.g. Reclaiming gives
            // "ViewModeParameter_Reclaiming", which differs from its image key "ReclaimingMain"; a
            // value with no member name contributes its number instead.
            return "ViewModeParameter_" + param;
        }

        /// <summary>
        /// Gets the table kind by the given parameter.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns>Returns The table kind.</returns>
        public static TableKind GetTableKind(this ViewModeParameter param)
        {
            // UnitChart is returned only for the ten stitch-length variants; the yarn colour,
            // reclaiming, take-down, speed, correction, cycle, Sintral and platting members return
            // PageChart.
            switch (param)
            {
            case ViewModeParameter.YarnColors:
            case ViewModeParameter.YarnColorsFrontOnly:
            case ViewModeParameter.YarnColorsRearOnly:
            case ViewModeParameter.YarnMainColors:
            case ViewModeParameter.YarnMainColorsFrontOnly:
            case ViewModeParameter.YarnMainColorsRearOnly:
                return TableKind.PageChart;
            case ViewModeParameter.StitchLengthColorsNeedle:
            case ViewModeParameter.StitchLengthColorsNeedleFrontOnly:
            case ViewModeParameter.StitchLengthColorsNeedleRearOnly:
            case ViewModeParameter.StitchLengthColorsControl:
            case ViewModeParameter.StitchLengthColorsNeedleControl:
                return TableKind.UnitChart;
            case ViewModeParameter.StitchLengthSecondColorsNeedle:
            case ViewModeParameter.StitchLengthSecondColorsNeedleFrontOnly:
            case ViewModeParameter.StitchLengthSecondColorsNeedleRearOnly:
            case ViewModeParameter.StitchLengthSecondColorsControl:
            case ViewModeParameter.StitchLengthSecondColorsNeedleControl:
                return TableKind.UnitChart;
            case ViewModeParameter.Reclaiming:
                return TableKind.PageChart;
            case ViewModeParameter.TakeDownMain:
                return TableKind.PageChart;
            case ViewModeParameter.TakeDownAuxiliary:
                return TableKind.PageChart;
            case ViewModeParameter.CarriageSpeed:
                return TableKind.PageChart;
            case ViewModeParameter.RackingCorrection:
                return TableKind.PageChart;
            case ViewModeParameter.Cycles:
                return TableKind.PageChart;
            case ViewModeParameter.SintralPrint:
                return TableKind.PageChart;
            case ViewModeParameter.SintralFunction:
                return TableKind.PageChart;
            case ViewModeParameter.YarnCarrierCorrection:
                return TableKind.PageChart;
            case ViewModeParameter.YarnCarrierStaggering:
                return TableKind.PageChart;
            case ViewModeParameter.PlattingOffset:
                return TableKind.PageChart;
            // The explicit Other cases match the default, so a member added without a case yields
            // Other rather than an exception.
            case ViewModeParameter.None:
            case ViewModeParameter.KnittingElementColors:
            case ViewModeParameter.YcPreset:
            case ViewModeParameter.CarriageDirection:
            case ViewModeParameter.Stroke:
            case ViewModeParameter.KnittingSystem:
            case ViewModeParameter.HoldDown:
            case ViewModeParameter.TakeDownMainOpen:
            case ViewModeParameter.Comb:
            case ViewModeParameter.RackingRearType:
            case ViewModeParameter.RackingRearValue:
                return TableKind.Other;
            default:
                return TableKind.Other;
            }
        }
    }
}
