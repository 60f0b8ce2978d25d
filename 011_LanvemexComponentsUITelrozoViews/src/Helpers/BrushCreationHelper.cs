/*
 * Builds the WPF brushes that fill shape contours, knitting ranges and stitch grids. Most are
 * DrawingBrushes that tile a small pattern in absolute units, so tile sizes are in the element's
 * own coordinate units. The knitting-range fill is a VisualBrush holding a rectangle painted with
 * a hard-edged vertical gradient. That gradient has one band of colour per Y stepping, and each
 * colour is looked up in the knitting range table. When no steppings exist, the gradient method
 * falls back to the startup contour brush in red.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
    using Lanvemex.Extensions;
    using Point = System.Windows.Point;

    public static class BrushCreationHelper
    {
        /// <summary>
        /// The defaultBrush argument replaces LightGray for the opaque squares, as the
        /// knitting-range fallback does with red. The second colour is always transparent.
        /// </summary>
        internal static DrawingBrush CreateStartupContourBrush(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, SolidColorBrush defaultBrush = null)
        {
            DrawingBrush contourBrush = new DrawingBrush();

            double getBigSize = 1;

            DrawingGroup checkeredPatternDrawingGroup = new DrawingGroup();
            SolidColorBrush checkeredBrush1 = defaultBrush ?? Brushes.LightGray;
            SolidColorBrush checkeredBrush2 = Brushes.Transparent;

            // In stitch units the pattern is a 2 by 2 checkerboard of 1-unit squares. Opaque
            // squares sit at (0,0) and (1,1), and the tile is 2 by 2, so the drawing fills it
            // exactly.
            if (telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsViewInStitchUnit)
            {
                checkeredPatternDrawingGroup.Children.Add(new System.Windows.Media.GeometryDrawing(checkeredBrush1, null, new RectangleGeometry(new Rect(0, 0, getBigSize, getBigSize))));
                checkeredPatternDrawingGroup.Children.Add(new System.Windows.Media.GeometryDrawing(checkeredBrush2, null, new RectangleGeometry(new Rect(getBigSize, 0, getBigSize, getBigSize))));
                checkeredPatternDrawingGroup.Children.Add(new System.Windows.Media.GeometryDrawing(checkeredBrush2, null, new RectangleGeometry(new Rect(0, getBigSize, getBigSize, getBigSize))));
                checkeredPatternDrawingGroup.Children.Add(new System.Windows.Media.GeometryDrawing(checkeredBrush1, null, new RectangleGeometry(new Rect(getBigSize, getBigSize, getBigSize, getBigSize))));

                contourBrush.Viewport = new Rect(0, 0, getBigSize * 2, getBigSize * 2);
            }
            else
            {
                // Otherwise two 0.7 squares are drawn side by side, spanning 1.4 by 0.7, while the
                // tile is only 0.7 square. With the brush's default viewbox the whole drawing is
                // fitted into that smaller tile.
                getBigSize = .7;

                checkeredPatternDrawingGroup.Children.Add(new System.Windows.Media.GeometryDrawing(checkeredBrush1, null, new RectangleGeometry(new Rect(0, 0, getBigSize, getBigSize))));
                checkeredPatternDrawingGroup.Children.Add(new System.Windows.Media.GeometryDrawing(checkeredBrush2, null, new RectangleGeometry(new Rect(getBigSize, 0, getBigSize, getBigSize))));

                contourBrush.Viewport = new Rect(0, 0, getBigSize, getBigSize);
            }

            contourBrush.Drawing = checkeredPatternDrawingGroup;
            contourBrush.ViewportUnits = BrushMappingMode.Absolute;
            contourBrush.TileMode = TileMode.Tile;

            return contourBrush;
        }

        /// <summary>
        /// Draws horizontal stripes that repeat every 0.8 units. Each tile has a white band 0.64
        /// high (80%) above a LightSlateGray band 0.16 high (20%).
        /// </summary>
        internal static DrawingBrush CreateVNeckContourBrush(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            DrawingBrush contourBrush = new DrawingBrush();

            double viewportBoxSize = 0.8;
            double viewportBoxStep1 = viewportBoxSize * 0.8;
            double viewportBoxStep2 = viewportBoxSize * 0.2;

            DrawingGroup checkeredPatternDrawingGroup = new DrawingGroup();
            SolidColorBrush checkeredBrush1 = Brushes.White;
            SolidColorBrush checkeredBrush2 = Brushes.LightSlateGray;

            checkeredPatternDrawingGroup.Children.Add(new GeometryDrawing(checkeredBrush1, null, new RectangleGeometry(new Rect(0, 0, viewportBoxSize, viewportBoxStep1))));
            checkeredPatternDrawingGroup.Children.Add(new GeometryDrawing(checkeredBrush2, null, new RectangleGeometry(new Rect(0, viewportBoxStep1, viewportBoxSize, viewportBoxStep2))));

            contourBrush.Viewport = new Rect(0, 0, viewportBoxSize, viewportBoxSize);

            contourBrush.Drawing = checkeredPatternDrawingGroup;
            contourBrush.ViewportUnits = BrushMappingMode.Absolute;
            contourBrush.TileMode = TileMode.Tile;

            return contourBrush;
        }

        internal static Brush CreateKnittingRangeYarnOrItemFillBrush(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, KnittingRangePlacementViewModel knittingRangePlacementViewModel, bool isYarnColorMode, bool isControlBar = false)
        {
            // Stretch None with top-left alignment keeps the rectangle at its real size, anchored
            // to the painted area's top-left corner.
            VisualBrush visualBrushLayers = new VisualBrush { Stretch = Stretch.None, AlignmentY = AlignmentY.Top, AlignmentX = AlignmentX.Left };

            // 1000 x height box is sufficient because stretch = none;
            Rectangle rect = new Rectangle { Height = knittingRangePlacementViewModel.Height, Width = isControlBar ? GeometryHelpers.KnittingRangeControlBarWidth : 1000 };
            // When the placement's height is negative, the rectangle stays unfilled, so no
            // gradient is computed for it.
            if (!knittingRangePlacementViewModel.KnittingRangePlacementDataViewModel.IsHeightNegativeError)
            {
                rect.Fill = CreateKnittingRangeGradientFillBrush(telrozoSingleShapeViewModel, isYarnColorMode, knittingRangePlacementViewModel);
            }

            Canvas container = new Canvas { Width = 1, Height = 1 };

            container.Children.Add(rect);

            // Only the control bar variant shows the error marker. It is a square as wide as the
            // bar, filled with the error brush at the top-left corner.
            if (isControlBar)
            {
                double errorTriangleSize = GeometryHelpers.KnittingRangeControlBarWidth;

                if (knittingRangePlacementViewModel.KnittingRangePlacementDataViewModel.IsHeightNegativeError)
                {
                    var errorRectBL = new Rectangle { Height = errorTriangleSize, Width = errorTriangleSize, Fill = GeometryHelpers.ErrorBrush, Margin = new Thickness(0) };
                    container.Children.Add(errorRectBL);
                }
            }

            visualBrushLayers.Visual = container;

            return visualBrushLayers;
        }

        /// <summary>
        /// Produces a grid of cell outlines, one cell per stitch. Each cell is the stitch density
        /// size in cm returned for the given key.
        /// </summary>
        internal static DrawingBrush CreateStitchRasterBrush(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, Key16 stitchDensityKey, Point viewPortOffset = default(Point), SolidColorBrush gridBrush = null)
        {
            var stitchDensitySize = SingleShapeHelper.GetStitchDensitySizeInCm(telrozoSingleShapeViewModel, stitchDensityKey);
            
            DrawingBrush stitchRasterBrush = new DrawingBrush();
            
            // The pen is 0.01 wide, so lines stay thin at the centimetre scale of the cells. Black
            // is used when no grid brush is given.
            var gridPen = new Pen(gridBrush ?? Brushes.Black, 0.01);
            GeometryDrawing rasterGridGeometry = new GeometryDrawing(Brushes.Transparent, gridPen, new RectangleGeometry(new Rect(0, 0, stitchDensitySize.Width, stitchDensitySize.Height)));
            
            stitchRasterBrush.Drawing = rasterGridGeometry;
            // The tile starts at viewPortOffset, which shifts the grid origin. Its far corner is
            // the offset combined with the cell width and height through Addition.
            stitchRasterBrush.Viewport = new Rect(viewPortOffset, viewPortOffset.Addition(stitchDensitySize.Width, stitchDensitySize.Height));
            stitchRasterBrush.ViewportUnits = BrushMappingMode.Absolute;
            stitchRasterBrush.TileMode = TileMode.Tile;
            // Freezing makes the brush unmodifiable, which lets WPF share it and use it across
            // threads.
            stitchRasterBrush.Freeze();

            return stitchRasterBrush;
        }

        internal static Brush CreateKnittingRangeGradientFillBrush(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, bool isYarnColorMode, KnittingRangePlacementViewModel knittingRangePlacementViewModel)
        {
            // The gradient runs from bottom to top, so offset 0 is the bottom edge of the range
            // and offset 1 is the top.
            var knittingRangeFillBrush = new LinearGradientBrush { StartPoint = new Point(0.5, 1), EndPoint = new Point(0.5, 0) };
            var knittingRangePlacementDataViewModel = knittingRangePlacementViewModel.KnittingRangePlacementDataViewModel;

            double mark = 0;

            // draw line over entire height until bottom if last knitting range height is not even

                if (knittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YSteppingsInCm.Any())
                {
                    double patternHeight = knittingRangePlacementViewModel.Height;

                    // The stepping sequence repeats until the bands reach the top. Each inner pass
                    // always completes, so the last band may end above 1. Example with height 12
                    // and steppings [2,3]: bands run 0–0.167, 0.167–0.417, 0.417–0.583,
                    // 0.583–0.833, 0.833–1.0 and 1.0–1.25, then mark is 1.25 and the loop stops.
                    while (mark < 1)
                    {
                        for (int index = 0; index < knittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YSteppingsInCm.Length; index++)
                        {
                            var relativeHeight = knittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YSteppingsInCm[index] / patternHeight;
                            
                            // KnittingRangeTableItemKeys is indexed in parallel with
                            // YSteppingsInCm, so it needs at least as many entries. A key with no
                            // matching table item draws a transparent band.
                            var color = GetKnittingRangeYarnOrItemColor(knittingRangePlacementViewModel.KnittingRangePlacementDataViewModel.KnittingRangeViewModel.TableKnittingRangeViewModel.Items.FirstOrDefault(c =>
                            {
                                 return c.Key.Equals(knittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.KnittingRangeTableItemKeys[index]);
                             }), isYarnColorMode);
                            GradientStop gradientStop1 = new GradientStop { Color = color, Offset = mark };
                            GradientStop gradientStop2 = new GradientStop { Color = color, Offset = mark + relativeHeight };
                            knittingRangeFillBrush.GradientStops.Add(gradientStop1);
                            knittingRangeFillBrush.GradientStops.Add(gradientStop2);
                            mark += relativeHeight;
                        }
                    }

                    return knittingRangeFillBrush;
                }
                
                // With no steppings, the range is drawn with the non-stitch-unit or stitch-unit
                // checker pattern in red instead of a gradient.
                return CreateStartupContourBrush(knittingRangePlacementViewModel.TelrozoSingleShapeViewModel ,Brushes.Red);
        }

        private static Color GetKnittingRangeYarnOrItemColor(ITableItemKnittingRangeViewModel tableItemKnittingRangeViewModel, bool isYarnColorMode)
        {
            if (tableItemKnittingRangeViewModel == null)
            {
                return Colors.Transparent;
            }

            // Yarn mode takes the colour of the item's yarn, and item mode takes the item's own
            // colour. A missing colour becomes Transparent.
            var color = isYarnColorMode ? tableItemKnittingRangeViewModel.YarnColorViewModel.ItemColor : tableItemKnittingRangeViewModel.ItemColor;
            return color == null ? Colors.Transparent : color.Color;
        }
    }
}
