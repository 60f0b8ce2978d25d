using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    ///     The overlay image.
    /// </summary>
    internal class OverlayImage : Image
    {
        /// <summary>
        ///     The overlay size.
        /// </summary>
        private const int OverlaySize = 16;
        /// <summary>
        /// A change redraws the image because the property uses AffectsRender; null means no
        /// overlay is drawn.
        /// </summary>
        public static readonly DependencyProperty OverlayBrushProperty = DependencyProperty.Register(
            "OverlayBrush",
            typeof(Brush),
            typeof(OverlayImage),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the overlay brush.
        /// </summary>
        /// <value>The overlay brush.</value>
        public Brush OverlayBrush
        {
            get
            {
                return (Brush)GetValue(OverlayBrushProperty);
            }

            set
            {
                SetValue(OverlayBrushProperty, value);
            }
        }

        /// <summary>
        /// Renders the image and the overlay icon in its top right corner.
        /// </summary>
        /// <param name="drawingContext">The drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // The base image is drawn first so the overlay is painted on top of it.
            base.OnRender(drawingContext);

            if (this.OverlayBrush != null)
            {
                // Places the 16x16 icon at the right edge: a width of 40 gives x = 24. Widths
                // below 16 give a negative x, so the icon extends past the left edge.
                double x = this.ActualWidth - OverlaySize;

                if (this.UseLayoutRounding)
                {
                    x = Math.Round(x, MidpointRounding.ToEven);
                }

                var iconBoarders = new Rect(new Point(x, 0), new Size(OverlaySize, OverlaySize));
                // A fill at alpha 1 is practically invisible but makes the whole image area
                // hit-testable while an overlay is shown.
                drawingContext.DrawRectangle(
                    new SolidColorBrush(Color.FromArgb(0x01, 0x00, 0x00, 0x00)),
                    null,
                    new Rect(new Size(this.ActualWidth, this.ActualHeight)));

                drawingContext.DrawRectangle(this.OverlayBrush, null, iconBoarders);
            }
        }
    }
}
