/*
 * Builds the localized header and description text of the screen tips shown for the parts of a
 * single-shape view, such as main lines and their points, marks, dimensions, knitting ranges,
 * contours and point groups. Each Init method writes Header and Description onto the
 * ScreenTipWithErrorState it is given, while CreateToolTipOfMarkPoint returns its text as a
 * string. The texts come from TranslationManager keys, and some keys are built by adding an enum's
 * string form to a fixed prefix. Lengths stored in centimetres are shown with one decimal, or
 * divided by 2.54 and shown as inches with two decimals when the shape's grading properties say
 * input is not in cm. For line and knitting-range errors, a suppressed tip gets only the error
 * text and has IsErrorState raised.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

// ReSharper disable ArrangeThisQualifier

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    /// <summary>
    /// stellt Methoden bereit die Tooltips initieren und bereit stellen
    /// </summary>
    internal static class ToolTipHelper
    {
        /// <summary>
        /// Fills the tip of a main shape line. Any error message comes first, then the length, the
        /// stitch deltas and the curve type. If the line is in error but the tip is not suppressed,
        /// the error text stays at the top and the normal details follow; IsErrorState is not set
        /// on that path.
        /// </summary>
        internal static void InitScreenTipOfMainLine(ScreenTipWithErrorState screenTip, MainShapeLineViewModel mainShapeLineViewModel)
        {
            screenTip.Header = TranslationManager.Translation["ShapeMainLineVectorTelrozo_ShapeLine"].ToString();
            var stringBuilder = new StringBuilder();

            if (mainShapeLineViewModel.IsLineError)
            {
                // Exactly one message is added per error state. An unrecognized state gets a fixed
                // English text instead of a translation key.
                switch (mainShapeLineViewModel.TableItemShapeLineViewModel.ErrorState)
                {
                    case ShapeLineErrorState.LineCrossing:
                        stringBuilder.AppendLine(TranslationManager.Translation["GradingView_ShapeLine_ErrorStateLineCrossing"].ToString());
                        break;
                    case ShapeLineErrorState.StartDataInconsitent:
                        stringBuilder.AppendLine(TranslationManager.Translation["GradingView_ShapeLine_ErrorStateStartDataInconsitent"].ToString());
                        break;
                    case ShapeLineErrorState.StitchDensitiyTransitionNotSupportedForLineFunction:
                        stringBuilder.AppendLine(TranslationManager.Translation["GradingView_ShapeLine_ErrorStateStitchDensitiyTransitionNotSupportedForLineFunction"].ToString());
                        break;
                    case ShapeLineErrorState.EndLineDeviation:
                        stringBuilder.AppendLine(TranslationManager.Translation["GradingView_ShapeLine_ErrorStateEndLineDeviation"].ToString());
                        break;
                    default:
                        stringBuilder.AppendLine("Unknown error state");
                        break;
                }

                // A suppressed tip shows only the error. The early return skips the length and
                // delta lines and leaves Header as already set.
                if (screenTip.IsToolTipSuppressed)
                {
                    screenTip.Description = stringBuilder.ToString();
                    screenTip.IsErrorState = true;
                    return; // no tool tip, just error state
                }
            }

            // linie error state already treated as description, so handle the others
            var dimensioningUnit = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Cm"].ToString();
            // The cm case rounds to one decimal. In inch mode the same length gets two decimals
            // after dividing by 2.54; for example 30 cm becomes 11.811… and is shown as 11.81 with
            // the inch label.
            int roundValue = 1;
            IShapeDataViewModel shapeDataViewModel = mainShapeLineViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel;
            bool isCm = shapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm;
            double length = mainShapeLineViewModel.TableItemShapeLineViewModel.EffectiveCurveLengthInCm;
            if (!isCm)
            {
                dimensioningUnit = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Inch"].ToString();
                roundValue = 2;
                length /= 2.54;
            }
            length = Math.Round(length, roundValue);
            // The translated format is expected to take the rounded length as {0} and the unit
            // label as {1}.
            stringBuilder.AppendFormat(TranslationManager.Translation["ShapeMainLineVectorTelrozo_Length"].ToString(), length, dimensioningUnit);
            stringBuilder.AppendLine();
            bool isHandKnittingMethod = shapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod;
            // dimensioningUnit is reused here. It switches from the length unit to the unit of the
            // Y delta, which is the Touren label for hand knitting and the stitch label otherwise.
            dimensioningUnit = isHandKnittingMethod ? TranslationManager.Translation["SingleShapeViewModel_Touren"].ToString() : TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"].ToString();
            // For hand knitting the vertical stitch count is halved, so a height of 40 is shown as
            // 20 in the Touren unit; the X delta is never converted.
            double total = isHandKnittingMethod ? mainShapeLineViewModel.TotalStitchSize.Height / 2.0d : mainShapeLineViewModel.TotalStitchSize.Height;
            // ΔX is always labelled in stitches and ΔY uses the unit chosen above.
            stringBuilder.AppendFormat("ΔX: {0} {1}   ΔY: {2} {3}", mainShapeLineViewModel.TotalStitchSize.Width, TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"], total, dimensioningUnit);
            stringBuilder.AppendLine();
            // The key is the prefix plus the string form of ShapeCurveTypeForMainLine, so each
            // value that can occur needs a matching "ShapeCurveType_" translation.
            string name = "ShapeCurveType_" + mainShapeLineViewModel.TableItemShapeLineViewModel.ShapeCurveTypeForMainLine;
            stringBuilder.Append($"{TranslationManager.Translation["CurveParameterControl_Label_CurveType"]}: ");
            stringBuilder.AppendLine(TranslationManager.Translation[name].ToString());
            screenTip.Description = string.Empty;
            screenTip.Width = double.NaN;
            screenTip.Description = stringBuilder.ToString();
        }

        /// <summary>
        /// Fills the tip of a point on the main line with its absolute position, an optional
        /// fixed-direction line, dimension info and, for a deviating point, the deviation block
        /// from ShapeDeviationPointInfo.
        /// </summary>
        internal static void InitScreenTipOfShapeLinePoint(ScreenTipWithErrorState screenTip, MainShapeLinePointViewModel mainShapeLinePointViewModel)
        {
            screenTip.Header = TranslationManager.Translation["ShapePointVectorTelrozo_ShapePoint"].ToString();
            StringBuilder sb = new StringBuilder();

            // The absolute positions are read in centimetres and converted together below, so both
            // axes always share one unit and one rounding.
            double dimensionalValue = mainShapeLinePointViewModel.TableItemShapeLineViewModel.AbsolutePositionXInCm;
            double dimensionalValue2 = mainShapeLinePointViewModel.TableItemShapeLineViewModel.AbsolutePositionYInCm;
            string unitTooltip = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Cm"].ToString();
            int roundValue = 1;
            if (!mainShapeLinePointViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
            {
                unitTooltip = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Inch"].ToString();
                roundValue = 2;
                dimensionalValue /= 2.54;
                dimensionalValue2 /= 2.54;
            }

            // Both coordinates go on one line, for example "X: 12.5 cm   Y: 3 cm" in cm mode.
            sb.AppendLine($"X: {Math.Round(dimensionalValue, roundValue)} {unitTooltip}   Y: {Math.Round(dimensionalValue2, roundValue)} {unitTooltip}");
            if (mainShapeLinePointViewModel.FixedDirectionTypeOfPoint != FixedDirectionType.None)
            {
                // The key is built from the enum name, so every FixedDirectionType except None
                // needs a "FixedDirection_" translation.
                string name = "FixedDirection_" + mainShapeLinePointViewModel.FixedDirectionTypeOfPoint;
                sb.AppendFormat(TranslationManager.Translation["ShapePointVectorTelrozo_Fixed"].ToString(), TranslationManager.Translation[name]);
                sb.AppendLine();
            }

            AppendDimensionInfo(mainShapeLinePointViewModel, sb);

            // The deviation block is set off from the lines above by an empty line, and the
            // block's own header comes from ShapeDeviationPointInfo.
            if (mainShapeLinePointViewModel.IsPointDeviation)
            {
                sb.AppendLine();
                sb.AppendLine(ShapeDeviationPointInfo(mainShapeLinePointViewModel));
            }

            screenTip.Description = sb.ToString();
        }

        /// <summary>
        /// Returns the tooltip text of a free mark instead of filling a screen tip. The text has
        /// the mark's name, its position, up to three fixed-direction lines and the assigned module
        /// name.
        /// </summary>
        internal static string CreateToolTipOfMarkPoint(FreeShapeMarkViewModel freeShapeMarkViewModel)
        {
            var stringBuilder = new StringBuilder();

            stringBuilder.AppendLine(freeShapeMarkViewModel.TableItemShapeMarkViewModel.Name);

            var tableShapeMarkViewModel = freeShapeMarkViewModel.TableItemShapeMarkViewModel;
            // These offsets are relative to the shape line. They are not absolute positions and
            // are converted to inches the same way as the line lengths.
            double offsetX = tableShapeMarkViewModel.OffsetXInUnitAtShapeLine;
            double offsetY = tableShapeMarkViewModel.OffsetYInUnitAtShapeLine;
            string unit = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Cm"].ToString();
            int displayValueRounding = 1;
            if (!freeShapeMarkViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
            {
                unit = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Inch"].ToString();
                displayValueRounding = 2;
                offsetX = offsetX / 2.54;
                offsetY = offsetY / 2.54;
            }
            // In a view that shows stitch units, PositionInCm is printed with N0, which means no
            // decimals and current-culture group separators. The converted offsets are then not
            // shown.
            if (freeShapeMarkViewModel.TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsViewInStitchUnit)
            {
                stringBuilder.AppendFormat("\nPosition: X {0:N0}  Y {1:N0}  Maschen", freeShapeMarkViewModel.PositionInCm.X, freeShapeMarkViewModel.PositionInCm.Y);
            }
            else
            {
                stringBuilder.AppendLine($"X {Math.Round(offsetX, displayValueRounding)} {unit}   Y {Math.Round(offsetY, displayValueRounding)} {unit}");
            }
            AppendDimensionInfo(freeShapeMarkViewModel, stringBuilder);
            // Point, moving-inside-group and group directions are checked one by one. Each one
            // that is set adds its English label word ahead of the same translated "Fixed" format,
            // and its key is built from the enum name.
            if (freeShapeMarkViewModel.FixedDirectionTypeOfPoint != FixedDirectionType.None)
            {
                stringBuilder.Append("Point");
                string name = "FixedDirection_" + freeShapeMarkViewModel.FixedDirectionTypeOfPoint;
                stringBuilder.AppendFormat(TranslationManager.Translation["ShapePointVectorTelrozo_Fixed"].ToString(), TranslationManager.Translation[name]);
                stringBuilder.AppendLine();
            }

            if (freeShapeMarkViewModel.FixedDirectionTypeOfRelativeMovingInsideGroup != FixedDirectionType.None)
            {
                stringBuilder.Append("Moving");
                string name = "FixedDirection_" + freeShapeMarkViewModel.FixedDirectionTypeOfRelativeMovingInsideGroup;
                stringBuilder.AppendFormat(TranslationManager.Translation["ShapePointVectorTelrozo_Fixed"].ToString(), TranslationManager.Translation[name]);
                stringBuilder.AppendLine();
            }

            if (freeShapeMarkViewModel.FixedDirectionTypeOfGroup != FixedDirectionType.None)
            {
                stringBuilder.Append("Group");
                string name = "FixedDirection_" + freeShapeMarkViewModel.FixedDirectionTypeOfGroup;
                stringBuilder.AppendFormat(TranslationManager.Translation["ShapePointVectorTelrozo_Fixed"].ToString(), TranslationManager.Translation[name]);
                stringBuilder.AppendLine();
            }

            UnionKeyOrId knittingElementId = tableShapeMarkViewModel.KnittingElement;

            // An empty Guid means no knitting element is assigned, so no module line is written.
            if (knittingElementId.Id != Guid.Empty)
            {
                // The allocation table is resolved through dependency injection on every call. An
                // id it cannot find shows a "not found" text and throws no exception.
                IKnittingElementAllocationTable allocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                IFatElementBase knittingElement = allocationTable.GetFatElement(knittingElementId.Id);
                string moduleName = knittingElement == null ? TranslationManager.Translation["FatKnittingElement_NotFound"].ToString() : knittingElement.Name;
                stringBuilder.AppendFormat("{0}: {1}", TranslationManager.Translation["ShapeMarkPropertiesControl_Module"], moduleName);
                stringBuilder.AppendLine();
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Fills a grading dimension tip with the converted dimension value. This can include a
        /// formula line, a measurement line, a correction in stitches and a main-dimension marker.
        /// </summary>
        internal static void InitScreenTipOfGradingDimension(ScreenTipWithErrorState screenTip, GradingDimensionViewModel gradingDimensionViewModel)
        {
            screenTip.Header = TranslationManager.Translation["ShapeDimensioningVector_Dimension"].ToString();
            var stringBuilder = new StringBuilder();

            var unit = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Cm"].ToString();
            int roundValue = 1;
            double length = gradingDimensionViewModel.DimensionValueInCm;
            if (!gradingDimensionViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
            {
                unit = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Inch"].ToString();
                roundValue = 2;
                length = length / 2.54;
            }
            // A formula-dependent dimension gets a "Formel" heading and the formula description
            // with the value. The measurement line below can appear as well, and both lines show
            // the same converted length.
            if (gradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel.IsDependentOnFormula)
            {
                stringBuilder.AppendLine(TranslationManager.Translation["ShapePointVectorTelrozo_Formel"].ToString());
                stringBuilder.AppendLine($"{gradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel.MeasurementOrFormulaBaseViewModel.Description}: {Math.Round(length, roundValue)} {unit}");
            }
            var tableItemMeasurementViewModel = gradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel.MeasurementViewModel;
            if (tableItemMeasurementViewModel != null)
            {
                // The measurement description is a GID and is resolved through GetTextByGID, not
                // through a translation key.
                string measurementWithValue = $"{TranslationManager.GetTextByGID(tableItemMeasurementViewModel.Description)}: {Math.Round(length, roundValue)} {unit}";
                stringBuilder.AppendLine(measurementWithValue);
            }
            // Korrektur
            if (gradingDimensionViewModel.SizeSpecificDimensioningViewModel.CorrectionInStitches != 0)
            {
                // The correction is written only when it is not zero. The translated format takes
                // the stitch count as {0}, and the stitch label is appended after it.
                stringBuilder.AppendFormat(TranslationManager.Translation["ShapeDimensioningVector_CorrectionValue"].ToString(), gradingDimensionViewModel.SizeSpecificDimensioningViewModel.CorrectionInStitches);
                stringBuilder.Append(" " + TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"]);
                stringBuilder.AppendLine();
            }

            // The main-dimension line is always the last line when present.
            if (gradingDimensionViewModel.IsMasterDimension)
            {
                stringBuilder.AppendLine(TranslationManager.Translation["ShapeDimensioningVector_MainDimension"].ToString());
            }

            screenTip.Description = stringBuilder.ToString();
        }

        /// <summary>
        /// Fills the tip of a mark that depends on a line with its module name and, in a
        /// stitch-unit view, its position.
        /// </summary>
        internal static void InitScreenTipOfLineDependentShapeMark(ScreenTipWithErrorState screenTip, LineDependentShapeMarkViewModel lineDependentShapeMarkViewModel)
        {
            screenTip.Header = TranslationManager.Translation["ShapeMarkVectorTelrozo_ShapeMarkPointOfLine"].ToString();
            var stringBuilder = new StringBuilder();

            UnionKeyOrId knittingElementOfMark = lineDependentShapeMarkViewModel.TableItemShapeMarkViewModel.KnittingElement;

            if (knittingElementOfMark.Id != Guid.Empty)
            {
                var allocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                var knittingElementBase = allocationTable.GetFatElement(knittingElementOfMark.Id);
                // Unlike the free mark tooltip, a module that cannot be found here shows the
                // missing-module-reference text, and no line break follows the module line.
                var knittingElementName = knittingElementBase == null ? TranslationManager.Translation["M1ModuleImport_M1ModuleReferenceMissing"].ToString() : knittingElementBase.Name;
                stringBuilder.AppendFormat("{0}: {1}", TranslationManager.Translation["ShapeMarkPropertiesControl_Module"], knittingElementName);
            }

            // In a centimetre view no position is written, so the description may be empty when no
            // module is assigned either.
            if (lineDependentShapeMarkViewModel.TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsViewInStitchUnit)
            {
                stringBuilder.AppendFormat("\nPosition: X {0:N0}  Y {1:N0}  Maschen", lineDependentShapeMarkViewModel.PositionInCm.X, lineDependentShapeMarkViewModel.PositionInCm.Y);
            }

            screenTip.Description = stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the deviation block of a line point. Each axis distance is the absolute
        /// difference between DeviationPointInCm and PositionInCm, converted to the display unit
        /// and followed by the stitch offset in brackets.
        /// </summary>
        internal static string ShapeDeviationPointInfo(MainShapeLinePointViewModel mainShapeLinePointViewModel)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(TranslationManager.Translation["ShapeDeviationPoint_ToolTipHeader"].ToString());
            double deviation = Math.Abs(mainShapeLinePointViewModel.DeviationPointInCm.X - mainShapeLinePointViewModel.PositionInCm.X);
            double deviationY = Math.Abs(mainShapeLinePointViewModel.DeviationPointInCm.Y - mainShapeLinePointViewModel.PositionInCm.Y);
            string unitTooltip = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Cm"].ToString();
            int roundValue = 1;
            IShapeDataViewModel shapeDataViewModel = mainShapeLinePointViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel;
            // The conversion happens before the 0.1 threshold below, so the threshold applies in
            // the displayed unit. For example, a 0.2 cm X deviation in inch mode becomes 0.079 and
            // is not shown.
            if (!shapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
            {
                unitTooltip = TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Inch"].ToString();
                roundValue = 2;
                deviation = deviation / 2.54;
                deviationY = deviationY / 2.54;
            }

            // Only the size of the stitch offset is shown. Math.Abs drops its sign, the same way
            // the cm distances are taken as absolute values.
            Point offset = mainShapeLinePointViewModel.DeviationOffsetInStitches;
            // The X line always counts in stitches, for example "∆X: 0.5 cm (3 stitch label)".
            if (deviation > 0.1) sb.AppendLine($"∆X: {Math.Round(deviation, roundValue)} {unitTooltip} ({Math.Abs(offset.X)} {TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"]})");
            if (deviationY > 0.1)
            {
                bool isHandKnittingMethod = shapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod;
                string unitDeviationY = isHandKnittingMethod ? TranslationManager.Translation["SingleShapeViewModel_Touren"].ToString() : TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"].ToString();
                // For hand knitting the Y offset is halved and shown in the Touren unit, so an
                // offset of -5 is shown as 2.5.
                double yInStitches = isHandKnittingMethod ? mainShapeLinePointViewModel.DeviationOffsetInStitches.Y / 2.0d : mainShapeLinePointViewModel.DeviationOffsetInStitches.Y;
                sb.AppendLine($"∆Y: {Math.Round(deviationY, roundValue)} {unitTooltip} ({Math.Abs(yInStitches)} {unitDeviationY})");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Fills the density transition tip with a single line giving the line's horizontal size in
        /// whole stitches, formatted with N0.
        /// </summary>
        internal static void InitScreenTipOfStitchDensityTransition(ScreenTipWithErrorState screenTip, StitchDensityTransitionViewModel stitchDensityTransitionViewModel)
        {
            screenTip.Header = TranslationManager.Translation["ShapeMarkVectorTelrozo_StitchDensityTransition"].ToString();
            var stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("{0} {1:N0} {2}", TranslationManager.Translation["TelrozoView_StitchDensityTransitionTooltip1"], stitchDensityTransitionViewModel.TableItemShapeLineViewModel.LineSizeXInStitches, TranslationManager.Translation["StitchInputFormatContextSubMenuLineTable"]);

            stringBuilder.AppendLine();

            screenTip.Description = stringBuilder.ToString();
        }

        /// <summary>
        /// Fills a control dimension tip with the dimension value and a unit label. A vertical
        /// dimension in hand-knitting mode is halved and shown in the Touren unit.
        /// </summary>
        internal static void InitScreenTipOfControlDimension(ScreenTipWithErrorState screenTip, ControlDimensionViewModel controlDimensionViewModel)
        {
            screenTip.Header = TranslationManager.Translation["ShapeDimensioningVector_ControlDimension"].ToString();
            var stringBuilder = new StringBuilder();

            string output;
            string masche = TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"].ToString();
            string unitX;

            bool isHandKnittingMethod = controlDimensionViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod;
            // Horizontal control dimensions keep their raw value and the stitch label even in
            // hand-knitting mode.
            bool isHandKnittingMethodInStitch = isHandKnittingMethod && !controlDimensionViewModel.IsHorizontal;

            // The default text uses ToString with the current culture and no rounding.
            string changeToolTip = controlDimensionViewModel.DimensionValueInCm.ToString();
            string additional = string.Empty;
            string additional2 = string.Empty;
            if (isHandKnittingMethodInStitch)
            {
                double division = (controlDimensionViewModel.DimensionValueInCm / 2.0d);
                // The flag is true when the halved value is a whole number. Such a value is shown
                // without decimals; any other value is snapped to the half step below it.
                bool remainder = (division % 1) == 0;
                // Example: a value of 7 halves to 3.5 and stays 3.5, a value of 7.4 halves to 3.7
                // and becomes 3 + 0.5 = 3.5, and a value of 8 halves to 4 and is shown as "4".
                division = remainder ? division : (Int32)(division / 1) + 0.5;
                // The invariant culture makes the hand-knitting value always use a point as its
                // decimal separator, unlike the default text above.
                changeToolTip = division.ToString(remainder ? "N0" : "N1", CultureInfo.InvariantCulture);
                masche = TranslationManager.Translation["SingleShapeViewModel_Touren"].ToString();
            }

            unitX = masche;
            // The parts are joined with single spaces.
            output = changeToolTip + " " + additional + " " + unitX + " " + additional2;
            stringBuilder.AppendLine(output);

            screenTip.Description = stringBuilder.ToString();
        }

        /// <summary>
        /// Fills the tip of an optional shape element with the display text of its element type,
        /// its Z-index and, when set, the fixed moving direction.
        /// </summary>
        internal static void InitScreenTipOfOptionalShapeElement(ScreenTipWithErrorState screenTip, OptionalShapeElementViewModel optionalShapeElementViewModel)
        {
            screenTip.Header = TranslationManager.Translation["ShapeMainLineVectorTelrozo_ShapeElement"].ToString();
            var stringBuilder = new StringBuilder();

            // The element type is looked up among the selectable items by value. When nothing
            // matches, no type line is written, and a null display text gives an empty line.
            var shapeElementType = optionalShapeElementViewModel.ShapeElementViewModel.ShapeElementTypeItems.FirstOrDefault(item => item.Value == optionalShapeElementViewModel.ShapeElement.ShapeElementType);
            if (shapeElementType != null)
            {
                stringBuilder.AppendLine(shapeElementType.DisplayText ?? "");
            }

            // The "#,#" custom format groups thousands in the current culture, and a Z-index of 0
            // produces no digits at all.
            stringBuilder.AppendLine($"Z-Index: {optionalShapeElementViewModel.ShapeElementViewModel.ZIndex:#,#}");

            if (optionalShapeElementViewModel.MovingFixedDirectionType != FixedDirectionType.None)
            {
                string name = "FixedDirection_" + optionalShapeElementViewModel.MovingFixedDirectionType;
                stringBuilder.AppendFormat(TranslationManager.Translation["ShapePointVectorTelrozo_Fixed"].ToString(), TranslationManager.Translation[name]);
                stringBuilder.AppendLine();
            }

            screenTip.Description = stringBuilder.ToString();
        }

        /// <summary>
        /// Fills a knitting range placement tip. The header carries the main range type number
        /// taken from the placement's table key, and the body holds the offset and Z-index or the
        /// negative-height error.
        /// </summary>
        internal static void InitScreenTipOfKnittingRangePlacement(ScreenTipWithErrorState screenTip, KnittingRangePlacementViewModel knittingRangeViewModel)
        {
            var knittingRangePlacementDataViewModel = knittingRangeViewModel.KnittingRangePlacementDataViewModel;
            ushort knittingRangeTypeMain;
            ushort knittingRangeTypeSub;
            // Both numbers are read through out parameters, and only the main number is used in
            // the header.
            knittingRangePlacementDataViewModel.KnittingRangePlacementData.KnittingRangeTableItemKey.GetKnittingRangeTypeMainAndSubNumber(out knittingRangeTypeMain, out knittingRangeTypeSub);
            var stringBuilder = new StringBuilder();
            screenTip.Header = string.Format("{0} {1}", TranslationManager.Translation["TelrozoView2_KnittingArea_TooltipHeader"], knittingRangeTypeMain);

            if (knittingRangePlacementDataViewModel.IsHeightNegativeError)
            {
                stringBuilder.AppendLine(TranslationManager.Translation["GradingView_KnittingRangeAssignment_ErrorNegativeHeight"].ToString());

                // As with main lines, a suppressed tip shows only the error text with IsErrorState
                // set. Otherwise the error line stays at the top of the normal description.
                if (screenTip.IsToolTipSuppressed)
                {
                    screenTip.Description = stringBuilder.ToString();
                    screenTip.IsErrorState = true;
                    return; // no tool tip, just error state
                }
            }
            // YPosition is rounded to one decimal and passed to the translated offset format as
            // {0}. Unlike the other lengths in this class, it is not converted to inches.
            stringBuilder.AppendLine(string.Format(TranslationManager.Translation["ShapeGradingYarnView_KnittingAreaInfo_ToolTip_Offset"].ToString(), Math.Round(knittingRangeViewModel.YPosition, 1)));
            // As with optional elements, a Z-index of 0 prints no digits with this format.
            stringBuilder.AppendLine($"Z-Index: {knittingRangePlacementDataViewModel.KnittingRangePlacementData.ZIndex:#,#}");

            screenTip.Description = stringBuilder.ToString();
        }

        /// <summary>
        /// Fills the startup area tip. The description is cleared first, so an earlier error text
        /// never survives a later call with isError false.
        /// </summary>
        internal static void InitScreenTipOfStartupContour(ScreenTipWithErrorState screenTip, bool isError)
        {
            screenTip.Header = TranslationManager.Translation["TelrozoView_ScreenTipHeader_StartupArea"].ToString();
            screenTip.Description = string.Empty;
            if (isError)
            {
                // The startup error reuses the same text as the inconsistent-start-data state of a
                // shape line.
                screenTip.Description = TranslationManager.Translation["GradingView_ShapeLine_ErrorStateStartDataInconsitent"].ToString();
            }
        }

        /// <summary>
        /// The header joins the translated base-shape-kind label with the given shapeKind text as
        /// "label: kind", and the description is left empty.
        /// </summary>
        internal static void InitScreenTipOfBodyContour(ScreenTipWithErrorState screenTip, string shapeKind)
        {
            screenTip.Header = string.Format("{0}: {1}", TranslationManager.Translation["SingleShapeTypePropertyControl_Label_BaseShapeKind"], shapeKind);
            screenTip.Description = string.Empty;
        }

        /// <summary>
        /// Only a translated header is set; the description is cleared.
        /// </summary>
        public static void InitScreenTipOfVNeckContour(ScreenTip.ScreenTipWithErrorState screenTip)
        {
            screenTip.Header = TranslationManager.Translation["ShapeMainLineVectorTelrozo_ImitatedNeckProcessing"];
            screenTip.Description = string.Empty;
        }

        private static void AppendDimensionInfo(Common.Interfaces.ITelrozoGradingPoint gradingPoint, StringBuilder stringBuilder)
        {
        }

        private static void AppendDimensionDescription(StringBuilder stringBuilder, IEnumerable<ITableItemMeasurementViewModel> measurementViewModels)
        {
            int counter = 0;
            stringBuilder.Append(" ");
            foreach (var tableItemMeasurementViewModel in measurementViewModels)
            {
                if (tableItemMeasurementViewModel.IsFormula)
                {
                    stringBuilder.Append(TranslationManager.Translation["ShapePointVectorTelrozo_Formel"]);
                    stringBuilder.Append(" ");
                }

                if (counter > 0)
                {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append(TranslationManager.GetTextByGID(tableItemMeasurementViewModel.Description));
                counter++;
            }

            stringBuilder.AppendLine();
        }
        /// <summary>
        /// Only a translated header is set. The view model passed in is not read.
        /// </summary>
        public static void InitScreenTipOfBackgroundImage(ScreenTip.ScreenTipWithErrorState screenTip, ViewModels.SingleShapeParts.BackgroundImageViewModel backgroundImageViewModel)
        {
            screenTip.Header = TranslationManager.Translation["GradingView_BackgroundImage_ScreenTip"];
            screenTip.Description = string.Empty;
        }

        /// <summary>
        /// Für die GradingPointGroup ein ToolTip erzeugen
        /// </summary>
        internal static void InitScreenTipOfGradingPointsGroup(ScreenTipWithErrorState screenTip, GradingPointsGroupViewModel gradingPointsGroupViewModel)
        {
            // The header is a fixed literal, not a translation key, so it is not localized.
            screenTip.Header = "Punktegruppe";
            StringBuilder stringBuilder = new StringBuilder();

            // With no fixed moving direction the description ends up empty. Otherwise it is the
            // same "FixedDirection_" lookup used for points, marks and optional elements.
            if (gradingPointsGroupViewModel.MovingFixedDirectionType != FixedDirectionType.None)
            {
                string name = "FixedDirection_" + gradingPointsGroupViewModel.MovingFixedDirectionType;
                stringBuilder.AppendFormat(TranslationManager.Translation["ShapePointVectorTelrozo_Fixed"].ToString(), TranslationManager.Translation[name]);
                stringBuilder.AppendLine();
            }

            screenTip.Description = stringBuilder.ToString();
        }
    }
}
