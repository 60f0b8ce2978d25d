/*
 * Draws an optional shape element that can be selected, hit-tested and dragged. The constructor
 * picks a fill brush from the element type and then triggers the first drawing. MoveAbsoluteTo
 * replaces the translation kept in the base class and redraws. Draw pushes that translation before
 * painting either the image rectangle or the base geometry. Moving restrictions come from the view
 * model, and the hit-test geometry comes from the base class.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class AdditionalActiveShapeElement : AdditionalShapeElementBase, IMoveableItem, ISelectable, IHitTest
    {
        internal AdditionalActiveShapeElement(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, OptionalShapeElementViewModel additionalShapeElementViewModel) 
            : base(telrozoSingleShapeVisualHost, additionalShapeElementViewModel)
        {
            var viewModel = additionalShapeElementViewModel.ShapeElementViewModel;
            // Holes and cutouts share one fill, while darts and gores each get their own. Any
            // other type uses the view model's fill color, falling back to beige when the fill
            // color key is 0.
            switch (viewModel.ShapeElementType)
            {
                case ShapeElementType.Hole:
                case ShapeElementType.Cutout:
                    this.StandardFillBrush = Resources.ColorResource.ShapeElementHoleFill;
                    break;
                case ShapeElementType.Dart:
                    this.StandardFillBrush = Resources.ColorResource.DartBrushStandard;
                    break;
                case ShapeElementType.Gore:
                    this.StandardFillBrush = Resources.ColorResource.GoreBrushStandard;
                    break;
                default:
                    this.StandardFillBrush = viewModel.ShapeElementFillOptionsViewModel.FillColorKey.Key == 0 ? new SolidColorBrush(Colors.Beige) : viewModel.ShapeElementFillOptionsViewModel.FillColorViewModel.ItemColor.Brush;
                    break;
            }
            // Runs after the fill brush is chosen, so the first drawing already uses it.
            this.InitiateDrawing();
        }
        /// <summary>
        /// True only when movement is fixed in both directions, and false when it is fixed in just
        /// one.
        /// </summary>
        public bool IsMovingFixed => this.MovingFixedDirectionType == FixedDirectionType.Both;
        public Geometry HitTestGeometry => this.Geometry;
        public FixedDirectionType MovingFixedDirectionType
        {
            get { return AdditionalShapeElementViewModel.MovingFixedDirectionType; }
            set { }
        }
        public bool IsSelected { get; set; }
        public void MoveAbsoluteTo(Point newPosition)
        {
            // Replaces the offset rather than adding to it: calling with (10, 20) twice leaves the
            // element at (10, 20).
            TanslateTransform = new TranslateTransform(newPosition.X, newPosition.Y);
            InitiateDrawing();
        }
        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        { 
            // Pushed first so that both the image and the geometry are drawn at the moved
            // position.
            drawingContext.PushTransform(TanslateTransform);
            if (this.Image != null)
            {
                drawingContext.DrawGeometry(this.Image, pen, RectangleGeometry);
            }
            else
            { 
                // Passes no pen, so this call fills the shape without a pen for its outline,
                // unlike the inactive variant.
                base.Draw(drawingContext, fillBrush, null); 
            }
        }
    }
}
