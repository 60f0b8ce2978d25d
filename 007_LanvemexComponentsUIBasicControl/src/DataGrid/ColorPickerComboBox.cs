/*
 * Paints a colour swatch into the combo box: OnRender fills a 14-unit square at (3,3) with
 * ItemColor, frames it with a one-unit dark grey outline built from four thin rectangles, and,
 * when IsUsed is true, overlays a 6-unit marker in the swatch's top-right corner. Both properties
 * are registered with AffectsRender, so setting either one re-runs this painting.
 */
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    public class ColorPickerComboBox : DataGridTextBlockComboBox
    {
        public static readonly DependencyProperty IsUsedProperty = DependencyProperty.Register("IsUsed", typeof(bool),
                                                                            typeof(ColorPickerComboBox),
                                                                            new FrameworkPropertyMetadata(false,
                                                                                FrameworkPropertyMetadataOptions.
                                                                                    AffectsRender));

        /// <summary>
        /// A null ItemColor leaves the swatch unfilled, since DrawRectangle with neither brush nor
        /// pen draws nothing.
        /// </summary>
        public static readonly DependencyProperty ItemColorProperty =
            DependencyProperty.Register("ItemColor", typeof(Brush),
                                        typeof(ColorPickerComboBox),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));
        private const int ColorPatchSize = 14;
        private const int IsUsedPatchSize = 6;
        private const double OutlineThickness = 1.0;
        private static readonly Brush IsUsedBrush;
        private static readonly SolidColorBrush OutLineBrush;

        /// <summary>
        /// Both brushes are created once per type and shared by every instance; freezing makes the
        /// outline brush read-only, so the shared instance cannot change under other controls.
        /// </summary>
        static ColorPickerComboBox()
        {
            IsUsedBrush = ImageLibrary.LoadVectorGraphic("DataGridColorPickerIsUsed6", false);
            OutLineBrush = new SolidColorBrush(Color.FromRgb(70, 70, 70));
            OutLineBrush.Freeze();
        }

        public bool IsUsed
        {
            get
            {
                return (bool)GetValue(IsUsedProperty);
            }
            set
            {
                SetValue(IsUsedProperty, value);
            }
        }

        public Brush ItemColor
        {
            get
            {
                return (Brush)GetValue(ItemColorProperty);
            }
            set
            {
                SetValue(ItemColorProperty, value);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var topLeft = new Point(3, 3);
            var patchSize = new Size(ColorPatchSize, ColorPatchSize);
            var patchRect = new Rect(topLeft, patchSize);
            drawingContext.DrawRectangle(ItemColor, null, patchRect);

            // Top and bottom bars are 16 wide starting at x = 2, so they span x 2 to 18 and cover
            // the corners; the top sits at y 2 to 3, the bottom at y 17 to 18.
            var outlineTopLineLeft = new Point(topLeft.X - OutlineThickness, topLeft.Y - OutlineThickness);
            var outlineTopSize = new Size(ColorPatchSize + 2, OutlineThickness);
            var outlineTopRect = new Rect(outlineTopLineLeft, outlineTopSize);
            var outlineBottomLeft = new Point(topLeft.X - OutlineThickness, topLeft.Y + ColorPatchSize);
            var outlineBottomRect = new Rect(outlineBottomLeft, outlineTopSize);
            drawingContext.DrawRectangle(OutLineBrush, null, outlineTopRect);
            drawingContext.DrawRectangle(OutLineBrush, null, outlineBottomRect);

            // Side bars start at y = 3 with height 15, spanning y 3 to 18, at x 2 to 3 on the left
            // and x 17 to 18 on the right.
            var outlineLeftLineLeft = new Point(topLeft.X - OutlineThickness, topLeft.Y);
            var outlineLeftSize = new Size(OutlineThickness, ColorPatchSize + 1d);
            var outlineLeftRect = new Rect(outlineLeftLineLeft, outlineLeftSize);
            var outlineRightLineLeft = new Point(topLeft.X + ColorPatchSize, topLeft.Y);
            var outlineRightRect = new Rect(outlineRightLineLeft, outlineLeftSize);
            drawingContext.DrawRectangle(OutLineBrush, null, outlineLeftRect);
            drawingContext.DrawRectangle(OutLineBrush, null, outlineRightRect);

            if (IsUsed)
            {
                // Left edge is 3 + 14 - 6 = 11, so the marker spans x 11 to 17 and y 3 to 9, flush
                // with the swatch's top-right corner.
                Point isUsedPoint = new Point(topLeft.X + ColorPatchSize - IsUsedPatchSize, topLeft.Y);
                Size isUsedSize = new Size(IsUsedPatchSize, IsUsedPatchSize);
                drawingContext.DrawRectangle(IsUsedBrush, null, new Rect(isUsedPoint, isUsedSize));
            }

            // Called last, so the base's near-transparent hit-test fill, hover strip and drop-down
            // arrow are painted over the swatch.
            base.OnRender(drawingContext);
        }
    }
}
