/*
 * Draws a grading dimension: a line between two grading points whose label shows the measured
 * value in cm or inches, an optional stitch correction, a formula marker and a factor. The
 * constructor copies the visibility flags from the host and dashes the pen of non-master
 * dimensions, then builds and renders. Changing IsGradingDimensionCorrectionValueVisible rebuilds
 * the label. Switching IsGradingDimensionVisible on goes through ZoomChanged, which rebuilds and
 * redraws.
 */
using System;
using System.Globalization;
using System.Windows;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class GradingDimension : DimensionBase
    {
        /// <summary>
        /// Tolerance for comparing the double factor against the default value and the fraction
        /// values.
        /// </summary>
        private const double MIN_TOLERANCE = 0.001;
        private bool isGradingDimensionCorrectionValueVisible;
        private bool isGradingDimensionVisible;

        internal GradingDimension(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            GradingDimensionViewModel gradingDimensionViewModel)
            : base(telrozoSingleShapeVisualHost, gradingDimensionViewModel)
        {
            isGradingDimensionVisible = telrozoSingleShapeVisualHost.IsGradingDimensionVisible;
            this.IsFormula = gradingDimensionViewModel.IsFormula;
            this.HasDimensionCorrectionValue = gradingDimensionViewModel.HasDimensionCorrectionValue;
            GradingDimensionViewModel = gradingDimensionViewModel;

            if (!gradingDimensionViewModel.IsMasterDimension)
            {
                // The dash style is set once on the shared CurrentPen and kept across restyles;
                // the mouse-over thickness drops to 1.
                this.CurrentPen.DashStyle = System.Windows.Media.DashStyles.Dash;
                MouseOverSelectedThickness = 1.0;
            }

            isGradingDimensionCorrectionValueVisible =
                telrozoSingleShapeVisualHost.IsGradingDimensionCorrectionValueVisible;
            CreateDimension();
            InitiateDrawing();
        }

        internal bool HasDimensionCorrectionValue { get; }

        internal bool IsFormula { get; }

        internal bool IsGradingDimensionCorrectionValueVisible
        {
            get { return isGradingDimensionCorrectionValueVisible; }
            set
            {
                if (isGradingDimensionCorrectionValueVisible == value)
                    return;

                isGradingDimensionCorrectionValueVisible = value;
                CreateDimension();
                InitiateDrawing();
            }
        }

        internal bool IsGradingDimensionVisible
        {
            get { return isGradingDimensionVisible; }
            set
            {
                if (isGradingDimensionVisible == value)
                    return;

                isGradingDimensionVisible = value;

                // Only turning the flag on triggers a rebuild and redraw; turning it off just
                // stores the flag.
                if (value)
                    ZoomChanged();
            }
        }

        internal GradingDimensionViewModel GradingDimensionViewModel { get; }

        internal override void CreateDimension()
        {
            var startGradingPoint =
                this.GradingDimensionViewModel.StartGradingPoint.PositionInCm.InvertY();
            var endGradingPoint =
                this.GradingDimensionViewModel.EndGradingPoint.PositionInCm.InvertY();

            if (RotationAngle != 0)
            {
                startGradingPoint = startGradingPoint.Rotate(RotationAngle);
                endGradingPoint = endGradingPoint.Rotate(RotationAngle);
            }

            this.Geometry = DimensionGeometryHelper.CreateDimension(startGradingPoint,
                endGradingPoint, this.IsHorizontal, OffsetToStartPoint, this.ZoomValue);

            var dimensionText = string.Empty;
            // The unit choice comes from the shape's grading properties and is read again on each
            // rebuild.
            var isInputInCm = SingleShapePartViewModel.TelrozoSingleShapeViewModel
                .SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel
                .GradingPropertiesDataViewModel.IsInputInCm;

            if (this.DrawingVisualState.IsDrawingEcho)
            {
                // Echo labels carry a unit label. Inches come from dividing by 2.54, so 25.4 cm
                // shows as 10.00 with N2 formatting.
                dimensionText = isInputInCm
                     ? string.Format("{0:N1} {1}", DimensionValueInCm,
                        TranslationManager.Translation["OptionsDlgGradingControl_RadioButton_Cm"])
                     : string.Format("{0:N2} {1}", DimensionValueInCm / 2.54,
                         TranslationManager.Translation[
                             "OptionsDlgGradingControl_RadioButton_Inch"]);
            }
            else
            {

                // Plain labels round cm to one place in the current culture, but inches to two
                // places in the invariant culture, which uses a dot as decimal separator.
                dimensionText +=
                    isInputInCm
                        ? DimensionValueInCm.Round(1).ToString(CultureInfo.CurrentCulture)
                        : (DimensionValueInCm / 2.54).Round(2).ToString(CultureInfo.InvariantCulture);
            }

            if (HasDimensionCorrectionValue && IsGradingDimensionCorrectionValueVisible)
            {
                // Non-negative corrections get an explicit plus sign, so 0 shows as "+0" and 3 as
                // "+3" before the stitch glyph; negative numbers already carry their minus sign.
                if (GradingDimensionViewModel.SizeSpecificDimensioningViewModel
                        .CorrectionInStitches >= 0)
                {
                    dimensionText +=
                        $"+{GradingDimensionViewModel.SizeSpecificDimensioningViewModel.CorrectionInStitches}{stitchChar}";
                }
                else
                {
                    dimensionText +=
                        $"{GradingDimensionViewModel.SizeSpecificDimensioningViewModel.CorrectionInStitches}{stitchChar}";
                }
            }

            if (IsFormula)
                dimensionText += $" {forumulaChar}";

            // A missing view model falls back to factor 1.0.
            var factor = GradingDimensionViewModel?.ConcreteDimensioningViewModel?.Factor ?? 1.0d;

            if (Math.Abs(factor - ConcreteDimension.DefaultFactorValue) > MIN_TOLERANCE)
            {

                // The parentheses depend only on the correction existing, not on whether it is
                // shown.
                if (HasDimensionCorrectionValue)
                    dimensionText = $"({dimensionText})";

                // Factors within 0.001 of a common fraction get a fraction glyph: 0.333 lies
                // 0.00033 from 1/3 and gets ⅓. Any other factor, such as 0.4, is written as " *
                // 0.4" in invariant form. For example, label "12.5" with factor 0.5 becomes "12.5
                // * ½".
                if (Math.Abs(factor - 0.25) <
                    MIN_TOLERANCE)
                    dimensionText += " * ¼";
                else if (Math.Abs(factor - 1.0 / 3.0) <
                         MIN_TOLERANCE)
                    dimensionText += " * ⅓";
                else if (Math.Abs(factor - 0.5) <
                         MIN_TOLERANCE)
                    dimensionText += " * ½";
                else if (Math.Abs(factor - 2.0 / 3.0) <
                         MIN_TOLERANCE)
                    dimensionText += " * ⅔";
                else if (Math.Abs(factor - 0.75) <
                         MIN_TOLERANCE)
                    dimensionText += " * ¾";
                else
                    dimensionText += " * " + factor.ToString(CultureInfo.InvariantCulture);
            }

            // The label must exist before its size feeds the position, and the position must exist
            // before the rotation centre.
            this.DimensionText = CreateDimensionText(dimensionText);
            this.TextPositionPoint = TextHelper.CalculateTextPosition(this.DimensionText.Width,
                this.DimensionText.Height, startGradingPoint, endGradingPoint,
                OffsetToStartPoint, this.IsHorizontal, this.ZoomValue);
            this.TextRotateTransform = CreateTextRotateTransform(this.TextPositionPoint);
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfGradingDimension(screenTip, GradingDimensionViewModel);
        }
    }
}
