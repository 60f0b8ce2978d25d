/*
 * Works out and draws the optional picture attached to a shape mark point. The constructor stores
 * the stitch size of the piece's density pattern. InitializeImage then chooses the image and sizes
 * its rectangle in centimetres as a number of stitches times that stitch size, shifted by the
 * anchor offset. Draw paints it only while visibility is on and an image exists.
 * CalculateAnchorAlignmentOffset reads BitmapSizeInCm, so that size has to be set before the
 * rectangle is built.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal class ImageOrBrushAddOn
    {
        internal ImageOrBrushAddOn(ViewModelFactory.ITableItemShapeMarkViewModel tableItemShapeMarkViewModel, ViewModels.TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, bool isImageVisible)
        {
            this.TableItemShapeMarkViewModel = tableItemShapeMarkViewModel;
            this.IsImageVisible = isImageVisible;
            var stitchDensityPatternKey = telrozoSingleShapeViewModel.SingleShapeViewModel.FabricPieceViewModel.StitchDensityPatternKey;
            var stitchDensitySize = Helpers.SingleShapeHelper.GetStitchDensitySizeInCm(telrozoSingleShapeViewModel, stitchDensityPatternKey);
            this.StitchDensitySize = stitchDensitySize;
        }

        /// <summary>
        /// Size of one stitch in centimetres for the piece's stitch density pattern, fixed at
        /// construction.
        /// </summary>
        private Size StitchDensitySize { get; }

        public ViewModelFactory.ITableItemShapeMarkViewModel TableItemShapeMarkViewModel { get; }

        public bool IsImageVisible { get; set; }

        public DrawingBrush UndefinedBrush { get; set; }

        public ImageSource Image { get; set; }

        public Rect ImageRect { get; set; }

        public Rect UndefinedRect { get; set; }

        private Size BitmapSizeInCm { get; set; }

        public void InitializeImage(Point uiPoint, double zoomRescalingFactor)
        {
            if (this.TableItemShapeMarkViewModel.MarkContentKind.Equals(Data.PatternData.Tables.MarkContentKind.KnittingElement))
            {
                // Knitting elements always take a 5 by 5 stitch block; with a stitch of 0.4 by 0.3
                // cm that is 2 by 1.5 cm.
                this.BitmapSizeInCm = new Size(5, 5).Multiply(this.StitchDensitySize);
                var knittingElementViewModel = ViewModelFactory.ViewModel.Factory.GetKnittingElementViewModel().Elements.FirstOrDefault(item => item.KeyOrId.Equals(this.TableItemShapeMarkViewModel.KnittingElement));
                // When no element in the factory list matches the mark's key, Image stays null and
                // Draw paints nothing.
                if (knittingElementViewModel != null)
                {
                    // The same 16 by 16 icon is used for every matched knitting element; it is
                    // stretched into ImageRect when drawn.
                    this.Image = ImageLibrary.LoadVectorGraphic("KnittingElement16", true).CreateBitmap(16, 16);
                    // This rectangle takes the stitch footprint and is shifted by the anchor
                    // alignment offset.
                    this.ImageRect = new Rect(uiPoint.Addition(this.CalculateAnchorAlignmentOffset()), this.BitmapSizeInCm);
                }
                else
                {
                    this.Image = null;
                }

                this.UndefinedBrush = ImageLibrary.LoadVectorGraphic("NoTechnicElement16", false);
            }
            else
            {
                // Without a pattern element item the size is left as it was: zero on a first call,
                // otherwise the size from an earlier call.
                if (this.TableItemShapeMarkViewModel.PatternElementItemViewModel != null)
                {
                    // Pattern elements span their own width and height in stitches; for example,
                    // 10 by 4 stitches of 0.4 by 0.3 cm give 4 by 1.2 cm.
                    this.BitmapSizeInCm = new Size(this.TableItemShapeMarkViewModel.PatternElementItemViewModel.Width, this.TableItemShapeMarkViewModel.PatternElementItemViewModel.Height).Multiply(this.StitchDensitySize);
                }

                this.ImageRect = new Rect(uiPoint.Addition(this.CalculateAnchorAlignmentOffset()), this.BitmapSizeInCm);
                this.UndefinedBrush = ImageLibrary.LoadVectorGraphic("PatternElement16", false);
                this.Image = this.TableItemShapeMarkViewModel.PatternElementItemViewModel?.ThumbnailImage;
            }

            // This square is not shifted by the anchor and scales with the rescaling factor: a
            // factor of 0.5 gives a 1 by 1 square at the mark point.
            this.UndefinedRect = new Rect(uiPoint, new Size(2 * zoomRescalingFactor, 2 * zoomRescalingFactor));
        }

        internal void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            // A hidden image skips drawing altogether, including the outline.
            if (!this.IsImageVisible)
            {
                return;
            }

            if (this.Image != null)
            {
                drawingContext.DrawImage(this.Image, this.ImageRect);
                // The outline is drawn over the image with the mark's pen; the fillBrush argument
                // is not used.
                drawingContext.DrawRectangle(Brushes.Transparent, pen, this.ImageRect);
                return;
            }
        }

        /// <summary>
        /// Returns the shift from the mark point to the image's top-left corner. For a 4 x 2 image,
        /// CenterCenter gives (-2, -1) and RightBottom gives (-4, -2). Unknown anchors get no shift.
        /// </summary>
        public Point CalculateAnchorAlignmentOffset()
        {
            var position = new Point(0, 0);

            // Each case subtracts none, half or all of the width and the height. A 4 by 2 image
            // anchored RightCenter gives (-4, -1), and LeftBottom gives (0, -2).
            switch (this.TableItemShapeMarkViewModel.PatternElementAlignment)
            {
                case Data.PatternData.Shape.ShapeSideAnchor.LeftTop:
                    return position;
                case Data.PatternData.Shape.ShapeSideAnchor.CenterTop:
                    return position.SubtractX(this.BitmapSizeInCm.Width / 2);
                case Data.PatternData.Shape.ShapeSideAnchor.RightTop:
                    return position.SubtractX(this.BitmapSizeInCm.Width);
                case Data.PatternData.Shape.ShapeSideAnchor.LeftCenter:
                    return position.SubtractY(this.BitmapSizeInCm.Height / 2);
                case Data.PatternData.Shape.ShapeSideAnchor.CenterCenter:
                    return position.Subtract(this.BitmapSizeInCm.Divide(2));
                case Data.PatternData.Shape.ShapeSideAnchor.RightCenter:
                    return position.SubtractY(this.BitmapSizeInCm.Height / 2).SubtractX(this.BitmapSizeInCm.Width);
                case Data.PatternData.Shape.ShapeSideAnchor.LeftBottom:
                    return position.SubtractY(this.BitmapSizeInCm.Height);
                case Data.PatternData.Shape.ShapeSideAnchor.CenterBottom:
                    return position.SubtractY(this.BitmapSizeInCm.Height).SubtractX(this.BitmapSizeInCm.Width / 2);
                case Data.PatternData.Shape.ShapeSideAnchor.RightBottom:
                    return position.Subtract(this.BitmapSizeInCm);
                default:
                    return position;
            }
        }
    }
}
