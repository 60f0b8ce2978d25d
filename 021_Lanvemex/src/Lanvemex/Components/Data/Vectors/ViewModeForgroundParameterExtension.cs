/*
 * Maps each ViewModeForegroundParameter value to three things used elsewhere: an image key, a
 * translation key and a TableKind. The three extension methods are independent; none calls another
 * and they share no state, so each can be called alone and in any order. Image keys and table
 * kinds come from switch statements that group several front and rear variants onto one result,
 * while the translation key is built from the enum member's name. A value with no case makes
 * GetImageKey throw, whereas GetTableKind quietly returns TableKind.Other for it.
 */
namespace Lanvemex.Components.Data.Vectors
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Represents a class which extends the <see cref="ViewModeForegroundParameter"/>.
    /// </summary>
    public static class ViewModeForgroundParameterExtension
    {
        /// <summary>
        /// Gets the name of the image by given parameter.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns>Returns the image key for the specified parameter.</returns>
        /// <exception cref="ArgumentOutOfRangeException">param;Param is not supported</exception>
        public static string GetImageKey(this ViewModeForegroundParameter param)
        {
            // Front and rear variants of the same colour view mostly share one image key, so the
            // returned key does not identify a single parameter.
            switch (param)
            {
            // An empty string, not an exception, marks the one parameter that has no image.
            case ViewModeForegroundParameter.None:
                return string.Empty;
            case ViewModeForegroundParameter.YarnColorsFront:
            case ViewModeForegroundParameter.YarnColorsRear:
                return "YarnColors";
            case ViewModeForegroundParameter.YarnMainColorsFront:
            case ViewModeForegroundParameter.YarnMainColorsRear:
                return "YarnMainColors";
            case ViewModeForegroundParameter.KnittingElementColors:
                return "KnittingElementColors";
            // The three front variants share one key and the three rear variants share another, so
            // the key follows the side rather than the name, e.g. StitchLengthColorsControlFront
            // gives "StitchLengthColorsNeedle" and StitchLengthColorsNeedleRear gives
            // "StitchLengthColorsControl".
            case ViewModeForegroundParameter.StitchLengthColorsNeedleFront:
            case ViewModeForegroundParameter.StitchLengthColorsControlFront:
            case ViewModeForegroundParameter.StitchLengthColorsNeedleControlFront:
                return "StitchLengthColorsNeedle";
            case ViewModeForegroundParameter.StitchLengthColorsNeedleRear:
            case ViewModeForegroundParameter.StitchLengthColorsControlRear:
            case ViewModeForegroundParameter.StitchLengthColorsNeedleControlRear:
                return "StitchLengthColorsControl";
            // The second stitch-length colours use the same side-based grouping: each Front
            // variant maps to the Needle key and each Rear variant to the Control key.
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleFront:
            case ViewModeForegroundParameter.StitchLengthSecondColorsControlFront:
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlFront:
                return "StitchLengthSecondColorsNeedle";
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleRear:
            case ViewModeForegroundParameter.StitchLengthSecondColorsControlRear:
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlRear:
                return "StitchLengthSecondColorsControl";
            // Reclaiming keeps a separate key for each side, unlike the yarn colour pairs above.
            case ViewModeForegroundParameter.ReclaimingFront:
                return "ReclaimingFront";
            case ViewModeForegroundParameter.ReclaimingRear:
                return "ReclaimingRear";
            case ViewModeForegroundParameter.TakeDownMain:
                return "TakeDownMain";
            case ViewModeForegroundParameter.TakeDownAuxiliary:
                return "TakeDownAuxiliary";
            case ViewModeForegroundParameter.CarriageSpeed:
                return "CarriageSpeed";
            case ViewModeForegroundParameter.RackingCorrection:
                return "RackingCorrection";
            case ViewModeForegroundParameter.YarnCarrierCorrection:
                return "YarnCarrierCorrection";
            case ViewModeForegroundParameter.YarnCarrierStaggering:
                return "YarnCarrierStaggering";
            case ViewModeForegroundParameter.PlattingOffset:
                return "PlattingOffset";
            case ViewModeForegroundParameter.Cycles:
                return "Cycles";
            case ViewModeForegroundParameter.SintralPrint:
                return "SintralPrint";
            case ViewModeForegroundParameter.YcPreset:
                return "YcPreset";
            case ViewModeForegroundParameter.CarriageDirection:
                return "CarriageDirection";
            case ViewModeForegroundParameter.Stroke:
                return "Stroke";
            case ViewModeForegroundParameter.KnittingSystem:
                return "KnittingSystem";
            // Several keys from here on differ from the member names: HoldDownFront yields
            // "HoldDownReal", HoldDownRear "HoldDownVirtual", TakeDownMainOpen "TakeDownVirtual",
            // and the two RackingRear members yield keys starting with "RackingValue", so
            // searching for a member name will not find its image key.
            case ViewModeForegroundParameter.HoldDownFront:
                return "HoldDownReal";
            case ViewModeForegroundParameter.HoldDownRear:
                return "HoldDownVirtual";
            case ViewModeForegroundParameter.TakeDownMainOpen:
                return "TakeDownVirtual";
            case ViewModeForegroundParameter.Comb:
                return "Comb";
            case ViewModeForegroundParameter.SintralFunction:
                return "SintralFunction";
            case ViewModeForegroundParameter.RackingRearType:
                return "RackingValueType";
            case ViewModeForegroundParameter.RackingRearValue:
                return "RackingValueValue";
            // Any value without a case, including a cast integer that matches no member, ends here
            // and throws whatever ExceptionFactory.Create builds from the argument name and value,
            // so a new enum member needs a case before its image is requested.
            default:
                throw ExceptionFactory.Create("param", param);
            }
        }

        /// <summary>
        /// Gets the translation key by given parameter.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns>Returns The translation key.</returns>
        public static string GetTranslationKey(this ViewModeForegroundParameter param)
        {
            // Concatenation converts the enum to its member name, so YarnColorsFront gives
            // "ViewModeForegroundParameter_YarnColorsFront"; with no switch involved this works
            // for any value, and renaming a member changes its translation key.
            return "ViewModeForegroundParameter_" + param;
        }

        /// <summary>
        /// Gets the table kind by given parameter.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns>Returns The table kind.</returns>
        public static TableKind GetTableKind(this ViewModeForegroundParameter param)
        {
            // Sorts parameters into UnitChart for the stitch-length families, PageChart for the
            // yarn colour, reclaiming, take-down and machine-setting members, and Other for the
            // rest.
            switch (param)
            {
            case ViewModeForegroundParameter.YarnColorsFront:
            case ViewModeForegroundParameter.YarnColorsRear:
            case ViewModeForegroundParameter.YarnMainColorsFront:
            case ViewModeForegroundParameter.YarnMainColorsRear:
                return TableKind.PageChart;
            // All six first stitch-length colour variants, front and rear alike, return UnitChart,
            // even though GetImageKey splits them by side.
            case ViewModeForegroundParameter.StitchLengthColorsNeedleFront:
            case ViewModeForegroundParameter.StitchLengthColorsNeedleRear:
            case ViewModeForegroundParameter.StitchLengthColorsControlFront:
            case ViewModeForegroundParameter.StitchLengthColorsControlRear:
            case ViewModeForegroundParameter.StitchLengthColorsNeedleControlFront:
            case ViewModeForegroundParameter.StitchLengthColorsNeedleControlRear:
                return TableKind.UnitChart;
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleFront:
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleRear:
            case ViewModeForegroundParameter.StitchLengthSecondColorsControlFront:
            case ViewModeForegroundParameter.StitchLengthSecondColorsControlRear:
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlFront:
            case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlRear:
                return TableKind.UnitChart;
            // These single-member cases each return PageChart; they are listed one by one but
            // behave as one group.
            case ViewModeForegroundParameter.ReclaimingFront:
            case ViewModeForegroundParameter.ReclaimingRear:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.TakeDownMain:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.TakeDownAuxiliary:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.CarriageSpeed:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.RackingCorrection:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.Cycles:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.SintralPrint:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.SintralFunction:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.YarnCarrierCorrection:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.YarnCarrierStaggering:
                return TableKind.PageChart;
            case ViewModeForegroundParameter.PlattingOffset:
                return TableKind.PageChart;
            // The listed members and the default give the same result, so an unlisted or newly
            // added value falls back to TableKind.Other instead of throwing as GetImageKey does.
            case ViewModeForegroundParameter.None:
            case ViewModeForegroundParameter.KnittingElementColors:
            case ViewModeForegroundParameter.YcPreset:
            case ViewModeForegroundParameter.CarriageDirection:
            case ViewModeForegroundParameter.Stroke:
            case ViewModeForegroundParameter.KnittingSystem:
            case ViewModeForegroundParameter.HoldDownFront:
            case ViewModeForegroundParameter.HoldDownRear:
            case ViewModeForegroundParameter.TakeDownMainOpen:
            case ViewModeForegroundParameter.Comb:
            case ViewModeForegroundParameter.RackingRearType:
            case ViewModeForegroundParameter.RackingRearValue:
                return TableKind.Other;
            default:
                return TableKind.Other;
            }
        }
    }
}
