/*
 * Provides the common behaviour of shape mark points: a circular geometry whose radius follows the
 * zoom rescaling factor, an attached image handled by an ImageOrBrushAddOn, a tooltip, and a
 * half-disc geometry for mirroring. CreateGeometries recomputes the radius and geometry and
 * reinitialises the image, so both stay in step with the current point and factor. Draw paints the
 * image first and the base class drawing after it, so the mark lies on top.
 */
using System;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal abstract class ShapeMarkBase : GradingPointBase, IImageOrBrushAddOn
    {
        /// <summary>
        /// Radius at a rescaling factor of 1; a factor of 2 gives 1.6.
        /// </summary>
        private const double RadiusEllipse = 0.8;

        internal ShapeMarkBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, FreeShapeMarkViewModel freeShapeMarkViewModel)
            : base(telrozoSingleShapeVisualHost, freeShapeMarkViewModel)
        {
            this.FreeShapeMarkViewModel = freeShapeMarkViewModel;
            this.VisualEdgeMode = System.Windows.Media.EdgeMode.Unspecified;
            // The image starts visible or hidden according to the host's setting at creation time.
            this.ImageOrBrushAddOn = new ImageOrBrushAddOn(freeShapeMarkViewModel.TableItemShapeMarkViewModel, freeShapeMarkViewModel.TelrozoSingleShapeViewModel, this.TelrozoSingleShapeVisualHost.IsMarkPointImagesVisible);
        }

        public ImageOrBrushAddOn ImageOrBrushAddOn { get; set; }

        internal FreeShapeMarkViewModel FreeShapeMarkViewModel { get; }

        internal Key16 TableItemShapeMarkKey
        {
            get { return this.FreeShapeMarkViewModel.TableItemShapeMarkViewModel.Key; }
        }

        internal double CurrentRadiusEllipse { get; private set; }

        public bool IsImageVisible
        {
            get
            {
                return this.ImageOrBrushAddOn.IsImageVisible;
            }

            set
            {
                // An unchanged value returns early, so no redraw is triggered.
                if (this.ImageOrBrushAddOn.IsImageVisible == value)
                {
                    return;
                }

                this.ImageOrBrushAddOn.IsImageVisible = value;
                this.InitiateDrawing();
            }
        }

        public ITableItemShapeMarkViewModel TableItemShapeMarkViewModel
        {
            get { return this.FreeShapeMarkViewModel?.TableItemShapeMarkViewModel; }
        }

        /// <summary>
        /// Recomputes only the image placement from the current point and factor, without
        /// rebuilding the mark geometry.
        /// </summary>
        public void InitializeImage()
        {
            this.ImageOrBrushAddOn.InitializeImage(this.UiPointInCm, this.ZoomRescalingFactor);
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            screenTip.Header = TranslationManager.Translation["ShapeMarkVectorTelrozo_ShapeMarkPoint"].ToString();
            screenTip.Description = ToolTipHelper.CreateToolTipOfMarkPoint(this.FreeShapeMarkViewModel);
            // Appends the moving direction as a second line after the mark point description.
            screenTip.Description = screenTip.Description + $"\nMovingFixedDirection: {this.MovingFixedDirectionType}";
        }

        internal override void CreateGeometries()
        {
            this.CurrentRadiusEllipse = RadiusEllipse * this.ZoomRescalingFactor;
            this.Geometry = new System.Windows.Media.EllipseGeometry(this.UiPointInCm, this.CurrentRadiusEllipse, this.CurrentRadiusEllipse);
            // Freezing makes the geometry read-only, so it cannot be changed after this point.
            this.Geometry.Freeze();

            this.ImageOrBrushAddOn.InitializeImage(this.UiPointInCm, this.ZoomRescalingFactor);
            base.CreateGeometries();
        }

        internal override void Draw(System.Windows.Media.DrawingContext drawingContext, System.Windows.Media.Brush fillBrush, System.Windows.Media.Pen pen)
        {
            this.ImageOrBrushAddOn.Draw(drawingContext, fillBrush, pen);
            base.Draw(drawingContext, fillBrush, pen);
        }

        protected override System.Windows.Media.Geometry CreateMirroringGeometry()
        {
            double angle = 270;

            // Left-half locations get a half disc that starts at 90 degrees, the bottom on WPF's
            // downward Y axis, and sweeps clockwise through the left side. Other locations start
            // at 270 degrees, the top, and cover the right side.
            if (this.TelrozoGradingPoint.IsLocationLeftHalf)
            {
                angle = 90;
            }

            // The square around the mark is twice the radius wide: radius 0.8 at (10, 10) gives a
            // 1.6 by 1.6 square at (9.2, 9.2).
            return CreateArcDrawing(new Rect(this.UiPointInCm.Subtract(this.CurrentRadiusEllipse), new Size(this.CurrentRadiusEllipse * 2, this.CurrentRadiusEllipse * 2)), angle, 180);
        }

        /// <summary>
        /// Builds a closed, filled arc on the ellipse inscribed in rect, from startDegrees over
        /// sweepDegrees. For a 2 by 2 rect at the origin, start 270 and sweep 180 run from (1, 0)
        /// to (1, 2).
        /// </summary>
        private static System.Windows.Media.Geometry CreateArcDrawing(Rect rect, double startDegrees, double sweepDegrees)
        {
            var start = startDegrees * Math.PI / 180;
            var sweep = sweepDegrees * Math.PI / 180;
            var radiusX = rect.Width / 2;
            var radiusY = rect.Height / 2;
            var start_x = rect.X + radiusX + (Math.Cos(start) * radiusX);
            var start_y = rect.Y + radiusY + (Math.Sin(start) * radiusY);
            var end_x = rect.X + radiusX + (Math.Cos(start + sweep) * radiusX);
            var end_y = rect.Y + radiusY + (Math.Sin(start + sweep) * radiusY);
            var arc = new System.Windows.Media.StreamGeometry();
            using (var tx = arc.Open())
            {
                // The large-arc flag is set only beyond 180 degrees, and a negative sweep runs
                // counterclockwise; a sweep of exactly 180 uses the small arc.
                var largeArc = Math.Abs(sweepDegrees) > 180;
                var clockwise = sweepDegrees < 0 ? System.Windows.Media.SweepDirection.Counterclockwise : System.Windows.Media.SweepDirection.Clockwise;
                tx.BeginFigure(new Point(start_x, start_y), true, true);
                tx.ArcTo(new Point(end_x, end_y), new Size(radiusX, radiusY), 0, largeArc, clockwise, false, false);
            }

            arc.Freeze();
            return arc;
        }
    }
}
