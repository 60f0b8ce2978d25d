/*
 * Draws a shape's body geometry with a transparent outline and background, and gives it a tooltip
 * naming the kind of shape. Both the geometry and the shape kind are read from the first line view
 * model passed in; the remaining line view models are not consulted.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
    using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
    using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
    using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
    using Lanvemex.Components.ViewModelFactory;

    internal sealed class BodyContour : ContourBase
    {
        internal BodyContour(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, IEnumerable<MainShapeLineViewModel> contourMainLineViewModels)
            : base(telrozoSingleShapeVisualHost)
        {
            this.StandardPenBrush = ColorResource.Transparent;
            this.Background = Brushes.Transparent;
            this.Geometry = contourMainLineViewModels.FirstOrDefault().TelrozoSingleShapeViewModel.BodyGeometry;
            this.ShapeKindForTooltip = contourMainLineViewModels.FirstOrDefault().TelrozoSingleShapeViewModel.TelrozoFabricPieceViewModel.TableItemFabricPieceViewModel.ShapeKind;
            this.InitiateDrawing();
        }

        public SingleShapeKind ShapeKindForTooltip { get; }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            // Items is indexed by the enum's numeric value, so its order must match
            // SingleShapeKind: a kind whose value is 2 reads Items[2].DisplayText.
            var shapeKind  = DependencyInjectionFactory.GetInstance<IFactory>().GetSingleShapeKindViewModel().Items[(int)this.ShapeKindForTooltip].DisplayText;
            ToolTipHelper.InitScreenTipOfBodyContour(screenTip, shapeKind);
        }
   }
}
