/*
 * Holds what both optional shape element visuals share: the view model, the shape element, its
 * z-order, the outline geometry built from the line view models, and a translation that subclasses
 * push while drawing. Subclasses change brushes and opacity after this constructor runs and then
 * trigger drawing themselves. Fill restyling puts selection and mouse-over colors on top of the
 * base result, and screen tips are filled from the view model.
 */
using System.Linq;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.Shape;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal abstract class AdditionalShapeElementBase : DrawingVisualViewModeled, IZIndexed
    {
        internal AdditionalShapeElementBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, OptionalShapeElementViewModel additionalShapeElementViewModel) 
            :base(telrozoSingleShapeVisualHost, additionalShapeElementViewModel) 
        {
            AdditionalShapeElementViewModel = additionalShapeElementViewModel;
            ShapeElement = additionalShapeElementViewModel.ShapeElement;
            StandardPenBrush = ColorResource.Transparent;
            MouseOverSelectedThickness = 2d; 
            ZIndex = additionalShapeElementViewModel.ShapeElement.ZIndex;
            // Takes the main shape line of each line point view model, in list order, as the input
            // for the outline geometry.
            var lineVMs = from c in additionalShapeElementViewModel.ShapeLinePointViewModels select c.MainShapeLineViewModel;
            Geometry = GeometryHelpers.CreateShapeElementStreamGeometry(lineVMs);
            // Starts at zero offset; the active subclass replaces it in MoveAbsoluteTo.
            TanslateTransform = new TranslateTransform(0, 0);
            this.Opacity = 0.9; 
        }
        public ImageBrush Image { get; set; }
        public OptionalShapeElementViewModel AdditionalShapeElementViewModel { get; }
        public IShapeElement ShapeElement { get; }
        public RectangleGeometry RectangleGeometry { get; set; }
        internal TranslateTransform TanslateTransform { get; set; }
        public int ZIndex { get; set; }
        internal override void RestyleVisualStateBasedFillBrush(ref Brush fillBrush)
        {
            base.RestyleVisualStateBasedFillBrush(ref fillBrush);
            // A brush that is still null after the base restyle stays null, so no state color is
            // applied.
            if (fillBrush == null)
            {
                return;
            }
            // The combined mouse-over and selected case is checked first. With neither flag set,
            // the base result is left unchanged.
            if (DrawingVisualState.IsMouseOver && DrawingVisualState.IsSelected)
            {
                fillBrush = ColorResource.ShapeElementSelectedMouseOver;
            }
            else if (DrawingVisualState.IsMouseOver)
            {
                fillBrush = ColorResource.MouseOverFillLight;
            }
            else if (DrawingVisualState.IsSelected)
            {
                fillBrush = ColorResource.ShapeElementSelected;
            }
        }
        internal override void InitScreenTip(Common.ScreenTip.ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfOptionalShapeElement(screenTip, AdditionalShapeElementViewModel);
        }
        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            base.Draw(drawingContext, fillBrush, pen);
        }
   }
}
