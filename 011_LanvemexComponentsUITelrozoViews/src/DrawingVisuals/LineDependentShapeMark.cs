/*
 * Draws a small mark where a table-item shape mark sits on a shape line, optionally with an image
 * or brush add-on beneath it. The position comes from the view model's PositionInCm with its Y
 * flipped into UI coordinates, and every size is multiplied by ZoomRescalingFactor. When both
 * stitch offsets of the mark are small, the geometry is a dot with a short slanted tail ending in
 * a smaller dot; otherwise it is only the dot. The add-on is created before the geometry because
 * CreateGeometries re-initialises its image for the same point and zoom factor.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class LineDependentShapeMark : DrawingVisualSelectable, IImageOrBrushAddOn
    {
        /// <summary>
        /// Dot radius in unscaled units; CreateGeometries multiplies it by ZoomRescalingFactor.
        /// </summary>
        const double RadiusEllipse = 1.1;

        internal LineDependentShapeMark(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost
                                          , LineDependentShapeMarkViewModel lineDependentShapeMarkViewModel)
            : base(telrozoSingleShapeVisualHost, lineDependentShapeMarkViewModel)
        {
            LineDependentShapeMarkViewModel = lineDependentShapeMarkViewModel;

            UiPoint = lineDependentShapeMarkViewModel.PositionInCm.InvertY();

            StandardPenBrush = ColorResource.MarkLinePointBorder;
            StandardFillBrush = ColorResource.MarkLinePointFill;
            VisualEdgeMode = EdgeMode.Unspecified;
            Opacity = 0.8;
            // Must exist before CreateGeometries, which calls InitializeImage on it.
            ImageOrBrushAddOn = new ImageOrBrushAddOn(lineDependentShapeMarkViewModel.TableItemShapeMarkViewModel
                                                    , lineDependentShapeMarkViewModel.TelrozoSingleShapeViewModel
                                                    , TelrozoSingleShapeVisualHost.IsMarkPointImagesVisible);

            CreateGeometries();

            InitiateDrawing();
        }

        public LineDependentShapeMarkViewModel LineDependentShapeMarkViewModel { get; }

        /// <summary>
        /// Null only when LineDependentShapeMarkViewModel is null.
        /// </summary>
        public ITableItemShapeMarkViewModel TableItemShapeMarkViewModel => LineDependentShapeMarkViewModel?.TableItemShapeMarkViewModel;

        public void InitializeImage()
        {
            ImageOrBrushAddOn.InitializeImage(UiPoint, ZoomRescalingFactor);
        }

        internal Point UiPoint { get; set; }

        public ImageOrBrushAddOn ImageOrBrushAddOn { get; set; }

        public bool IsImageVisible
        {
            get => ImageOrBrushAddOn.IsImageVisible;
            set
            {
                // Skips the redraw when the visibility is unchanged.
                if (ImageOrBrushAddOn.IsImageVisible == value) return;
                ImageOrBrushAddOn.IsImageVisible = value;
                InitiateDrawing();
            }
        }

        internal override void CreateGeometries()
        {
            double radius = 0.5 * ZoomRescalingFactor;

            double pointRadiusEllipse = RadiusEllipse * ZoomRescalingFactor;

            // Example: offsets (3, -4) both have magnitude under 5 and get the dot with a tail;
            // (6, 0) gets only the dot.
            if (System.Math.Abs(TableItemShapeMarkViewModel.OffsetXInStitchesAtShapeLine) < 5
             && System.Math.Abs(TableItemShapeMarkViewModel.OffsetYInStitchesAtShapeLine) < 5)
            {
                double deltaX = 2.5 * ZoomRescalingFactor;

                // The tail length deltaX is applied to both axes. With factor 1 and UiPoint (10,
                // 10), RightHalf ends at (7.5, 7.5) and any other location at (12.5, 7.5), so the
                // tail points to opposite sides.
                Point pointEnd = LineDependentShapeMarkViewModel.TableItemShapeLineViewModel.LineLocationForMainLine.Equals(LineLocation.RightHalf)
                                  ? UiPoint.Subtract(deltaX)
                                  : UiPoint.AdditionX(deltaX).SubtractY(deltaX);
                EllipseGeometry start = new EllipseGeometry(UiPoint, pointRadiusEllipse, pointRadiusEllipse);
                EllipseGeometry end = new EllipseGeometry(pointEnd, radius, radius);
                LineGeometry line = new LineGeometry(UiPoint, pointEnd);
                GeometryGroup geoGroup = new GeometryGroup();
                geoGroup.Children.Add(line);
                geoGroup.Children.Add(end);
                geoGroup.Children.Add(start);
                // Frozen because it is finished and never changed afterwards; a later
                // CreateGeometries call replaces Geometry with a new group.
                geoGroup.Freeze();
                Geometry = geoGroup;
            }
            else
            {
                Geometry = new EllipseGeometry(UiPoint, pointRadiusEllipse, pointRadiusEllipse);
            }

            // Re-run with every rebuild so the image keeps the current point and zoom factor.
            ImageOrBrushAddOn.InitializeImage(UiPoint, ZoomRescalingFactor);
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfLineDependentShapeMark(screenTip, LineDependentShapeMarkViewModel);
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            // The add-on is drawn first, so the mark geometry from the base draw lies on top of
            // it.
            ImageOrBrushAddOn.Draw(drawingContext, fillBrush, pen);
            base.Draw(drawingContext, fillBrush, pen);
        }
    }
}
