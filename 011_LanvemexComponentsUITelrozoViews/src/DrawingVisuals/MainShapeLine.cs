/*
 * Draws one main shape line as a polyline built from its view model. When sub-colours are switched
 * on for the active-size shape, it draws one coloured polyline per segment instead. A line with an
 * error on the active-size shape also gets a filled error square at the middle rasterized point;
 * that square is resized on every zoom change. A line that is not in error takes its pen colour
 * from whether it is mirrored and whether it is an outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class MainShapeLine : DrawingVisualSelectable, Interfaces.IZIndexed
    {
        /// <summary>
        /// Non-null only for an error line of the active-size shape; null means no error square is
        /// drawn.
        /// </summary>
        private Rect? errorPositonRect;
        /// <summary>
        /// UI-space centre of the error square, with Y already inverted.
        /// </summary>
        private Point errorRectLocation;
        /// <summary>
        /// Square edge in unscaled units; CalculateErrorRect multiplies it by ZoomRescalingFactor.
        /// </summary>
        private const int errorInfoWidth = 3;

        internal MainShapeLine(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MainShapeLineViewModel shapeLineViewModel)
            : base(telrozoSingleShapeVisualHost, shapeLineViewModel)
        {
            MainShapeLineViewModel = shapeLineViewModel;
            if (shapeLineViewModel.IsLineError && shapeLineViewModel.TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
            {
                // Show error info at middle of error line
                int middle = MainShapeLineViewModel.RasterizedInfos.Count() / 2;
                // Takes the middle of the rasterized infos, e.g. index 3 of 7, so the line needs
                // at least one rasterized info here.
                Point errorPoint = MainShapeLineViewModel.RasterizedInfos.ToList()[middle].Position;
                errorRectLocation = errorPoint.InvertY();
                // Made non-null first, because CalculateErrorRect returns at once while the field
                // is null.
                errorPositonRect = new Rect();
                CalculateErrorRect();
            }
            else if (!shapeLineViewModel.IsLineMirrored && shapeLineViewModel.ShapeElement.ShapeElementType == ShapeElementType.Outline)
            {
                StandardPenBrush = ColorResource.ShapeLineUnMirrored;
            }
            else
            {
                StandardPenBrush = ColorResource.ShapeLineStandard;
            }
            Geometry = GeometryHelpers.CreatePolyLineGeometryFromMainLine(MainShapeLineViewModel);

            if (SingleShapePartViewModel.TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsMainLinesInSubColorsVisible
                && SingleShapePartViewModel.TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
            {
                // Built up front when sub-colours apply; Draw also builds them lazily if the
                // setting was switched on later.
                ColoredGeometries = GeometryHelpers.CreateColoredPolylinesOfMainLineViewModel(MainShapeLineViewModel);
            }

            InitiateDrawing();
        }

        internal List<Tuple<Brush, Geometry>> ColoredGeometries { get; private set; }
        internal MainShapeLineViewModel MainShapeLineViewModel { get; }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfMainLine(screenTip, MainShapeLineViewModel);
        }

        internal override void ZoomChanged()
        {
            // Resizes the error square before the base zoom handling runs.
            CalculateErrorRect();
            base.ZoomChanged();
        }

        private void CalculateErrorRect()
        {
            if (errorPositonRect == null)
            {
                return;
            }

            Rect tempRect = errorPositonRect.Value;
            // Example: factor 0.5 gives a 1.5-wide square whose top-left corner is 0.75 up and
            // left of errorRectLocation, which centres it there.
            double width = errorInfoWidth * ZoomRescalingFactor;
            tempRect.Width = width;
            tempRect.Height = width;
            tempRect.Location = errorRectLocation.Subtract(width / 2);
            errorPositonRect = tempRect;
        }

        /// <summary>
        /// Always reports the view model's ZIndex; assigned values are ignored.
        /// </summary>
        public int ZIndex { get => MainShapeLineViewModel.ZIndex; set { } }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            MainShapeLineViewModel shapeLineViewModel = MainShapeLineViewModel;

            if (SingleShapePartViewModel.TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsMainLinesInSubColorsVisible
                && SingleShapePartViewModel.TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
            {
                if (ColoredGeometries == null)
                {
                    ColoredGeometries = GeometryHelpers.CreateColoredPolylinesOfMainLineViewModel(shapeLineViewModel);
                }

                foreach (Tuple<Brush, Geometry> item in ColoredGeometries)
                {
                    // Each segment gets its own pen copy, so changing brush and thickness leaves
                    // the shared state pen untouched.
                    Pen drawingPen = pen.Clone();
                    // Target and related states keep the state pen's brush and thickness, so those
                    // highlights are not hidden by the segment colours.
                    if (!DrawingVisualState.IsTarget && !DrawingVisualState.IsRelated)
                    {
                        drawingPen.Brush = item.Item1;
                        // At zoom 2 the pen is 2 units when selected or hovered and 1 otherwise,
                        // keeping 4 or 2 screen units.
                        drawingPen.Thickness = (DrawingVisualState.IsSelected || DrawingVisualState.IsMouseOver) ? 4 / ZoomValue : 2 / ZoomValue;
                    }

                    drawingContext.DrawGeometry(fillBrush, drawingPen, item.Item2);
                }
            }
            else
            {
                base.Draw(drawingContext, fillBrush, pen);
            }

            if (errorPositonRect != null)
            {
                // Drawn last and with no pen, so the error square sits above the line in every
                // state.
                drawingContext.DrawRectangle(GeometryHelpers.ErrorBrush, null, errorPositonRect.Value);
            }
        }
    }
}
