/*
 * Builds the control dimension: the constructor stores the view model, derives touring mode from
 * the orientation, builds geometry and label through CreateDimension, then renders through
 * InitiateDrawing. CreateDimension turns the view model's two grading points into a dimension
 * geometry and a label whose format depends on the drawing state and the knitting method.
 * DimensionBase.Draw then renders both.
 */
using System.Windows;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class ControlDimension : DimensionBase
    {
        internal ControlDimension(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ControlDimensionViewModel dimensionViewModel)
            : base(telrozoSingleShapeVisualHost, dimensionViewModel)
        {
            ControlDimensionViewModel = dimensionViewModel;
            // Runs after the base constructor has set IsHorizontal from the view model, so
            // IsTouringMode is known before CreateDimension formats the label.
            SetIsHorizontal(IsHorizontal);
            CreateDimension();
            InitiateDrawing();
        }

        /// <summary>
        /// True only when the grading properties use the hand-knitting method and the dimension is
        /// vertical; recomputed on each SetIsHorizontal call.
        /// </summary>
        public bool IsTouringMode { get; private set; }

        internal ControlDimensionViewModel ControlDimensionViewModel { get; set; }

        internal override void CreateDimension()
        {
            // Without a view model nothing is rebuilt, and the previous Geometry and label stay as
            // they were.
            if (ControlDimensionViewModel == null)
                return;

            var startGradingPoint =
                this.ControlDimensionViewModel.StartGradingPoint.PositionInCm.InvertY();
            var endGradingPoint =
                this.ControlDimensionViewModel.EndGradingPoint.PositionInCm.InvertY();

            if (this.RotationAngle != 0)
            {
                startGradingPoint = startGradingPoint.Rotate(RotationAngle);
                endGradingPoint = endGradingPoint.Rotate(RotationAngle);
            }

            this.Geometry = DimensionGeometryHelper.CreateControlDimension(startGradingPoint,
                endGradingPoint, this.IsHorizontal, OffsetToStartPoint, this.ZoomValue);

            var stitchDensityValue = string.Empty;

            // The check uses the view model's orientation flag, not this visual's. The sum is not
            // rounded: a value of 10.46 with a transition value of 2 yields " / 12.46".
            if (ControlDimensionViewModel.StitchDensityTransitionValue != 0
                && ControlDimensionViewModel.IsHorizontal)
            {
                stitchDensityValue =
                    $" / {DimensionValueInCm + ControlDimensionViewModel.StitchDensityTransitionValue}";
            }

            string dimensionText;

            // The echo state takes precedence over touring mode. Its label shows the value passed
            // to Round(2), followed by a cm or inch label chosen by the input-unit flag.
            if (this.DrawingVisualState.IsDrawingEcho)
            {
                var unitText =
                    this.SingleShapePartViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel
                        .ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel
                        .IsInputInCm
                        ? TranslationManager.Translation[
                                "OptionsDlgGradingControl_RadioButton_Cm"]
                            .ToString()
                        : TranslationManager.Translation[
                                "OptionsDlgGradingControl_RadioButton_Inch"]
                            .ToString();

                dimensionText =
                    $"{DimensionValueInCm.Round(2)} {stitchDensityValue} {unitText} ";
            }
            else if (IsTouringMode)
            {
                // Touring mode halves the value before Round(1), so 10.4 becomes 5.2, and it ends
                // with the touring glyph instead of the stitch glyph.
                dimensionText = $"{(DimensionValueInCm / 2.0).Round(1)} {stitchDensityValue} {touringChar}";
            }
            else
            {
                dimensionText = $"{DimensionValueInCm.Round(1)} {stitchDensityValue} {stitchChar}";
            }

            this.DimensionText = CreateDimensionText(dimensionText);
            // The position needs the measured width and height, so it is computed after the
            // FormattedText exists, and the rotation centre after the position.
            this.TextPositionPoint = TextHelper.CalculateTextPosition(this.DimensionText.Width,
                this.DimensionText.Height, startGradingPoint, endGradingPoint,
                OffsetToStartPoint, this.IsHorizontal, this.ZoomValue);
            this.TextRotateTransform = CreateTextRotateTransform(this.TextPositionPoint);
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfControlDimension(screenTip, ControlDimensionViewModel);
        }

        internal override void SetIsHorizontal(bool value)
        {
            base.SetIsHorizontal(value);
            var isHandKnittingMethod =
                this.SingleShapePartViewModel.TelrozoSingleShapeViewModel
                    .SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel
                    .GradingPropertiesDataViewModel.IsHandKnittingMethod;

            IsTouringMode = isHandKnittingMethod && !IsHorizontal;
        }
    }
}
