/*
 * Draws a view model's image at 40 percent opacity as a movable background behind a single shape.
 * The constructor fixes the image rectangle in local coordinates from the image size and a
 * mid-bottom offset. Moves only replace the translation that Draw pushes before drawing, so the
 * rectangle never needs recomputing.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class BackgroundImage : DrawingVisualMoveable, IZIndexed
    {
        internal BackgroundImage(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, BackgroundImageViewModel backgroundImageViewModel)
            : base(telrozoSingleShapeVisualHost, backgroundImageViewModel)
        {
            this.BackgroundImageViewModel = backgroundImageViewModel;
            this.StandardPenBrush = ColorResource.Transparent;
            this.TanslateTransform = new System.Windows.Media.TranslateTransform(0, 0);
            // The rectangle is placed so that its bottom-middle sits at the offset with Y negated.
            // Width 200, height 100 and offset (10, 5) give x = -100 + 10 = -90 and y = -100 - 5 =
            // -105, so the bottom edge lies at y = -5 and its centre at x = 10.
            var x = ((backgroundImageViewModel.ImageWidth / 2) * (-1)).Addition(this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint.X);
            var y = (-backgroundImageViewModel.ImageHeight).Subtract(this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint.Y);
            this.ImageRect = new Rect(new Point(x, y), new Size(backgroundImageViewModel.ImageWidth, backgroundImageViewModel.ImageHeight));
            this.Opacity = 0.4;
            this.InitiateDrawing();
        }

        public Rect ImageRect { get; set; }

        public BackgroundImageViewModel BackgroundImageViewModel { get; }

        /// <summary>
        /// Assignments are discarded; the direction is always read from the view model.
        /// </summary>
        public override FixedDirectionType MovingFixedDirectionType
        {
            get { return this.BackgroundImageViewModel.MovingFixedDirectionType; }

            set { }
        }

        public int ZIndex { get; set; }

        public override void MoveAbsoluteTo(System.Windows.Point newPosition)
        {
            // Only the translation changes here; ImageRect stays in local coordinates and Draw
            // applies this offset to it.
            this.TanslateTransform = new System.Windows.Media.TranslateTransform(newPosition.X, newPosition.Y);
            base.MoveAbsoluteTo(newPosition);
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfBackgroundImage(screenTip, this.BackgroundImageViewModel);
        }

        internal override void Draw(DrawingContext drawingContext, System.Windows.Media.Brush fillBrush, System.Windows.Media.Pen pen)
        {
            // The fill brush and pen are not used; the image is drawn as it is into ImageRect
            // under the current translation.
            drawingContext.PushTransform(this.TanslateTransform);
            drawingContext.DrawImage(this.BackgroundImageViewModel.Image, this.ImageRect);
        }
    }
}
