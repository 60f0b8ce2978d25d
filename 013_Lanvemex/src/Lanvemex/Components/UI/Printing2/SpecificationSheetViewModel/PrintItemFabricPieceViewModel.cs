/*
 * Builds the printable view of one fabric piece for a specification sheet. Update traces the
 * piece's shape steppings into a black outline path on an inner canvas, which sits inside the
 * outer interaction canvas exposed as AssociatedCanvas; when IsPrintMeasurementKnitSpecifications
 * is set, it also adds five grading tables, each in its own interaction canvas. HH and CH then
 * rescale the stored unscaled figures, and place the tables, so everything fits a target size; CH
 * also lowers the scale until the tables fit. The two Set overloads copy position, rotation and
 * scale between these elements and a print item, in opposite directions. Notifications from the
 * element canvases are re-raised through Event, tagged with the element they came from.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using Point3D = Lanvemex.Components.Data.Position<double>;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel
{

    /// <summary>
    /// One instance wraps one fabric piece; the print mode given to the constructor is passed on to
    /// every interaction canvas the class creates.
    /// </summary>
    internal sealed class PrintItemFabricPieceViewModel
    {
        /// <summary>
        /// Tags which element raised Event; GetLocation also switches on it to choose a default
        /// spot for a table that has no stored position.
        /// </summary>
        internal enum InteractionPoint
        {
            BaseContour,
            Start,
            Summary,
            Marks,
            KnittingRanges,
            Vector
        }

        /// <summary>
        /// Pairs one table's interaction canvas and content with its anchor in outline coordinates
        /// and the footprint used for fit checks.
        /// </summary>
        public sealed class TableInteraction
        {
            private FrameworkElement _content;

            public FabricPieceOutlineInteractionCanvas Interaction { get; set; }

            public FrameworkElement Content
            {
                get
                {
                    return _content;
                }
                // The setter also puts the value into Interaction, so Interaction must be assigned
                // first or this throws NullReferenceException; Update assigns them in that order.
                set
                {
                    _content = value;
                    Interaction.Content = _content;
                }
            }

            /// <summary>
            /// Anchor at scale 1, mapped in Update from the stepping text positions with the same
            /// offset and Y flip as the outline.
            /// </summary>
            public Point Location { get; set; }

            /// <summary>
            /// Footprint read by SizeAdd and CH when checking whether a table fits; Update fixes it
            /// at 300 by 150.
            /// </summary>
            public Size Dimension { get; set; }
        }

        /// <summary>
        /// Handed to the grading view so it can build each table's content control.
        /// </summary>
        public Lanvemex.Components.ViewModelFactory.ITableItemFabricPieceViewModel FabricPieceItem { get; }

        /// <summary>
        /// Must be set before Update, which reads the shape, its print item position and its shape
        /// data from it.
        /// </summary>
        public ISingleShapeViewModel SingleShapeItemViewModel { get; set; }

        /// <summary>
        /// Read by Update to choose between a movable outline alone and an outline plus five
        /// tables. HH dereferences the table fields whenever this is true, so it being true without
        /// Update having built the tables throws NullReferenceException.
        /// </summary>
        public bool IsPrintMeasurementKnitSpecifications { get; set; }

        /// <summary>
        /// Carries the element tag followed by the three values from the child canvas event,
        /// unchanged.
        /// </summary>
        internal event EventHandler<EventArgs<InteractionPoint, Sheet.SlideMode, double, double>> Event;

        /// <summary>
        /// Outer canvas that holds the inner drawing canvas; Set positions it and CH sets its width
        /// and height.
        /// </summary>
        public FabricPieceOutlineInteractionCanvas AssociatedCanvas => _fabricPieceOutlineInteractionCanvas;
        /// <summary>
        /// Bounds of the unscaled outline in stepping units, set by Update and used as the
        /// denominator of every scale ratio in HH and CH.
        /// </summary>
        public Size GeometrySize { get; private set; }
        /// <summary>
        /// Treats GeometrySize as centimetres and converts it with ScaleToSheet; a 25.4 by 12.7
        /// outline gives 960 by 480.
        /// </summary>
        public Size ActualSize => new Size(
            ScaleToSheet(GeometrySize.Width),
            ScaleToSheet(GeometrySize.Height));
        public Point SingleShapeLocation { get; set; }
        /// <summary>
        /// Extent of the outline and, in specification mode, of every table placed by GetLocation
        /// at size 1 and grown by its Dimension. Example: GeometrySize 400 by 300 and a Summary
        /// table with no stored position (placed at (400, 0) when not printing) give width 700 and
        /// height 300.
        /// </summary>
        public Size SizeAdd
        {
            get
            {
                Size result = GeometrySize;
                if (_startInteractionCanvas != null && IsPrintMeasurementKnitSpecifications)
                {
                    // Each table counts only when it exists and specification mode is on; the
                    // result grows to cover the table's spot plus its fixed Dimension.
                    Point location = GetLocation(_startInteractionCanvas.Location, 1.0d, InteractionPoint.Start);
                    result = new Size(
                        Math.Max(result.Width, location.X + _startInteractionCanvas.Dimension.Width),
                        Math.Max(result.Height, location.Y + _startInteractionCanvas.Dimension.Height));
                }
                if (_summaryInteractionCanvas != null && IsPrintMeasurementKnitSpecifications)
                {
                    // Only the Summary check takes the absolute value of its bottom edge; the
                    // other tables use the bottom edge as it is.
                    Point location = GetLocation(_summaryInteractionCanvas.Location, 1.0d, InteractionPoint.Summary);
                    result = new Size(
                        Math.Max(result.Width, location.X + _summaryInteractionCanvas.Dimension.Width),
                        Math.Max(result.Height, Math.Abs(location.Y + _summaryInteractionCanvas.Dimension.Height)));
                }
                if (_marksInteractionCanvas != null && IsPrintMeasurementKnitSpecifications)
                {
                    Point location = GetLocation(_marksInteractionCanvas.Location, 1.0d, InteractionPoint.Marks);
                    result = new Size(
                        Math.Max(result.Width, location.X + _marksInteractionCanvas.Dimension.Width),
                        Math.Max(result.Height, location.Y + _marksInteractionCanvas.Dimension.Height));
                }
                if (_knittingBehaviorRangesInteractionCanvas != null && IsPrintMeasurementKnitSpecifications)
                {
                    Point location = GetLocation(_knittingBehaviorRangesInteractionCanvas.Location, 1.0d, InteractionPoint.KnittingRanges);
                    result = new Size(
                        Math.Max(result.Width, location.X + _knittingBehaviorRangesInteractionCanvas.Dimension.Width),
                        Math.Max(result.Height, location.Y + _knittingBehaviorRangesInteractionCanvas.Dimension.Height));
                }
                if (_vectorInteractionCanvas != null && IsPrintMeasurementKnitSpecifications)
                {
                    Point location = GetLocation(_vectorInteractionCanvas.Location, 1.0d, InteractionPoint.Vector);
                    result = new Size(
                        Math.Max(result.Width, location.X + _vectorInteractionCanvas.Dimension.Width),
                        Math.Max(result.Height, location.Y + _vectorInteractionCanvas.Dimension.Height));
                }
                return result;
            }
        }

        /// <summary>
        /// Only builds the empty canvases; no shape data is read until Update. The outer canvas
        /// gets EventType.Off, the accuracy mapped from the item by AccuracyProvider, and the print
        /// mode.
        /// </summary>
        public PrintItemFabricPieceViewModel(Lanvemex.Components.ViewModelFactory.ITableItemFabricPieceViewModel fabricPieceItem, PrintMode printMode)
        {
            this.interactionCanvas = new Canvas();
            _printMode = printMode;
            FabricPieceItem = fabricPieceItem;

            FabricPieceOutlineInteractionCanvas interactionCanvas = new FabricPieceOutlineInteractionCanvas(EventType.Off, AccuracyProvider.GetFabricPieceViewModelAccuracy(fabricPieceItem.Accuracy), _printMode);
            interactionCanvas.Content = this.interactionCanvas;
            this._fabricPieceOutlineInteractionCanvas = interactionCanvas;

            // A transparent brush, unlike a null background, makes the whole canvas area
            // hit-testable in WPF. ClipToBounds cuts off anything past the Width and Height that
            // Update, HH and CH set.
            this.interactionCanvas.Background = Brushes.Transparent;
            this.interactionCanvas.ClipToBounds = true;
        }

        private readonly FabricPieceOutlineInteractionCanvas _fabricPieceOutlineInteractionCanvas;
        private readonly Canvas interactionCanvas;
        private readonly PrintMode _printMode;
        /// <summary>
        /// The outline; HH replaces its Data with a scaled clone, while CH replaces the figures of
        /// its existing Data.
        /// </summary>
        private System.Windows.Shapes.Path _baseContourPath;
        private PathFigureCollection _figures;
        /// <summary>
        /// Unscaled source figures. HH and CH clone them before scaling, so repeated calls scale
        /// from the original shape rather than compounding.
        /// </summary>
        private PathFigureCollection _geometryFigures;
        /// <summary>
        /// The five tables are created only when Update runs in specification mode and stay null
        /// otherwise; SizeAdd, CH, both Set overloads and AnyViewModel_Event test for null.
        /// </summary>
        private TableInteraction _startInteractionCanvas;
        private TableInteraction _summaryInteractionCanvas;
        private TableInteraction _marksInteractionCanvas;
        private TableInteraction _knittingBehaviorRangesInteractionCanvas;
        private TableInteraction _vectorInteractionCanvas;
        /// <summary>
        /// Interaction wrapper around the outline, created only outside specification mode so the
        /// outline can be positioned and report events as BaseContour.
        /// </summary>
        private FabricPieceOutlineInteractionCanvas _fSummaryCanvas;
        /// <summary>
        /// Offsets from GetSingleShapeTextSize that shift the outline and the table anchors into
        /// positive canvas coordinates.
        /// </summary>
        private double
            _dxStart,
            _dySmmary;

        /// <summary>
        /// Builds the outline and, in specification mode, the tables. SingleShapeItemViewModel must
        /// be set first. Each call adds new children to the inner canvas and replaces the fields.
        /// </summary>
        public void Update()
        {
            SingleShapeLocation = new Point(SingleShapeItemViewModel.PrintItem.Position.X, SingleShapeItemViewModel.PrintItem.Position.Y);
            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
            PathGeometry pg = new PathGeometry();
            path.Data = pg;
            pg.Figures = new PathFigureCollection();
            ISingleShape singleShape = SingleShapeItemViewModel.SingleShape;
            ITableRefShapeLine tableRef = singleShape.TableShapeLine;

            // Each shape element yields two figures: one for points whose line location is Normal
            // and one for all others. Both are added in that order, even when one has no segments.
            foreach (IShapeElement shape in singleShape.AllShapeElements)
            {
                PathFigure actFigure = new PathFigure();
                PathFigure newFigure = new PathFigure();
                bool isFirstNoFollowing = true;
                bool isFirstFollowing = true;
                PathSegmentCollection noFollowing = new PathSegmentCollection();
                PathSegmentCollection following = new PathSegmentCollection();
                // Lines flagged IsInUcs are skipped; the remaining rasterize infos are walked in
                // order and share one pen position.
                IRasterizeInformation[] ri = shape.ShapeLinesRef.Where(item => !item.IsInUcs).Select(item => item.RasterizeInformation).ToArray();
                // Only the base element sets the offsets. Elements before it in AllShapeElements
                // use whatever the fields already hold, which is zero on the first call.
                if (shape.ShapeElementType == ShapeElementType.Base)
                {
                    Size actualSize = GetSingleShapeTextSize(ri);
                    _dxStart = actualSize.Width;
                    _dySmmary = actualSize.Height;
                }
                Point startPoint = new Point();

                foreach (IRasterizeInformation r in ri)
                {
                    // Infos lacking steppings or keys are skipped. Otherwise ShapeLineKeys needs
                    // at least as many entries as SteppingsInCm, since keys[i] is read for every
                    // point.
                    if (r.SteppingsInCm != null && r.ShapeLineKeys != null)
                    {
                        List<Point3D> points = r.SteppingsInCm.ToList();
                        List<Key16> keys = r.ShapeLineKeys.ToList();
                        for (int i = 0; i < points.Count; i++)
                        {
                            Point3D point = points[i];
                            Key16 key = keys[i];
                            ITableItemRefShapeLine tableItem = tableRef[key];
                            // The first point of each kind moves the pen to the offsets plus the
                            // element's FollowingSegments.Offset (Y subtracted) and fixes that
                            // figure's start. Later points of either kind keep stepping from the
                            // shared pen position.
                            if (tableItem.LineLocationForMainLine == LineLocation.Normal)
                            {
                                if (isFirstNoFollowing)
                                {
                                    startPoint = new Point(_dxStart + shape.FollowingSegments.Offset.X, _dySmmary - shape.FollowingSegments.Offset.Y);
                                    actFigure.StartPoint = startPoint;
                                    isFirstNoFollowing = false;
                                }
                            }
                            else
                            {
                                if (isFirstFollowing)
                                {
                                    startPoint = new Point(_dxStart + shape.FollowingSegments.Offset.X, _dySmmary - shape.FollowingSegments.Offset.Y);
                                    newFigure.StartPoint = startPoint;
                                    isFirstFollowing = false;
                                }
                            }
                            // Steppings are relative moves: X adds and Y subtracts, so upward
                            // steps go up on screen. With offsets (3, 3), a zero element offset
                            // and steps (-3, 2) then (5, 1), the pen goes from (3, 3) to (0, 1) to
                            // (5, 0).
                            startPoint.X += point.X;
                            startPoint.Y -= point.Y;
                            LineSegment ls = new LineSegment();
                            ls.Point = new Point(startPoint.X, startPoint.Y);
                            if (tableItem.LineLocationForMainLine == LineLocation.Normal)
                            {
                                noFollowing.Add(ls);
                            }
                            else
                            {
                                following.Add(ls);
                            }
                        }
                    }
                }

                actFigure.Segments = noFollowing;
                newFigure.Segments = following;
                pg.Figures.Add(actFigure);
                pg.Figures.Add(newFigure);
            }

            // _geometryFigures is a further clone, so scaling the path's own figures later never
            // alters this stored source.
            _figures = pg.Figures.Clone();

            // Stroke starts at 30; ScaleToFactor later thins it according to the print item's
            // scaling.
            path.StrokeThickness = 30d;
            path.Stroke = Brushes.Black;
            path.Fill = Brushes.Transparent;
            _geometryFigures = _figures.Clone();
            _baseContourPath = path;
            // Outside specification mode, the outline goes into its own interaction canvas so its
            // events arrive as BaseContour. In specification mode, it goes straight onto the inner
            // canvas and _fSummaryCanvas is set to null.
            if (!IsPrintMeasurementKnitSpecifications)
            {
                FabricPieceOutlineInteractionCanvas summaryCanvas = new FabricPieceOutlineInteractionCanvas(EventType.Off, _printMode);
                summaryCanvas.Content = _baseContourPath;
                _fSummaryCanvas = summaryCanvas;
                _fSummaryCanvas.Event += AnyViewModel_Event;
                interactionCanvas.Children.Add(_fSummaryCanvas);
            }
            else
            {
                interactionCanvas.Children.Add(_baseContourPath);
                _fSummaryCanvas = null;
            }
            // Geometry.Bounds ignores the stroke, so the 30-unit stroke is not part of
            // GeometrySize; the size is the extent of the figures, not their largest coordinate.
            GeometrySize = new Size(pg.Bounds.Width, pg.Bounds.Height);

            // Table anchors come from the base element's stepping text positions. The grading view
            // is resolved from the dependency injection factory and initialised with the shape
            // data before it builds any table control.
            ISteppingTextPositionsRef positions = SingleShapeItemViewModel.SingleShape.BaseShapeElement.SteppingTextPositionsRef;
            IGradingView gradingView = Lanvemex.DependencyInjectionFactory.GetInstance<IGradingView>();
            gradingView.Init(SingleShapeItemViewModel.ShapeData);
            if (IsPrintMeasurementKnitSpecifications)
            {
                // Each of the five tables follows the same steps: map Location like the outline,
                // assign Interaction before Content, forward its Event, add it to the inner
                // canvas, place it, measure it and give it the fixed Dimension.
                TableInteraction start = new TableInteraction();
                start.Location = new Point(_dxStart + positions.StartPosition.X, _dySmmary - positions.StartPosition.Y);
                start.Interaction = new FabricPieceOutlineInteractionCanvas(EventType.Off, _printMode);
                start.Content = gradingView.GetSteppingInfoActiveSizeStartControl(FabricPieceItem);
                _startInteractionCanvas = start;
                _startInteractionCanvas.Interaction.Event += AnyViewModel_Event;
                interactionCanvas.Children.Add(_startInteractionCanvas.Interaction);
                Canvas.SetLeft(_startInteractionCanvas.Interaction, _startInteractionCanvas.Location.X);
                Canvas.SetTop(_startInteractionCanvas.Interaction, _startInteractionCanvas.Location.Y);
                // Measure gives the content a desired size, but layout here relies on the fixed
                // 300 by 150 Dimension set next, not on that measured size.
                _startInteractionCanvas.Content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _startInteractionCanvas.Dimension = new Size(300d, 150d);

                TableInteraction summary = new TableInteraction();
                summary.Location = new Point(_dxStart + positions.EndPosition.X, _dySmmary - positions.EndPosition.Y);
                summary.Interaction = new FabricPieceOutlineInteractionCanvas(EventType.Off, _printMode);
                summary.Content = gradingView.GetSteppingInfoActiveSizeSummaryControl(FabricPieceItem);
                _summaryInteractionCanvas = summary;
                _summaryInteractionCanvas.Interaction.Event += AnyViewModel_Event;
                interactionCanvas.Children.Add(_summaryInteractionCanvas.Interaction);
                // Summary and Marks are clamped to non-negative left and top. Start,
                // KnittingRanges and Vector are not clamped, so they can begin left of or above
                // the canvas and be clipped.
                Canvas.SetLeft(_summaryInteractionCanvas.Interaction, Math.Max(0d, _summaryInteractionCanvas.Location.X));
                Canvas.SetTop(_summaryInteractionCanvas.Interaction, Math.Max(0d, _summaryInteractionCanvas.Location.Y));
                _summaryInteractionCanvas.Content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _summaryInteractionCanvas.Dimension = new Size(300d, 150d);

                TableInteraction marks = new TableInteraction();
                marks.Location = new Point(_dxStart + positions.ShapeMarkPosition.X, _dySmmary - positions.ShapeMarkPosition.Y);
                marks.Interaction = new FabricPieceOutlineInteractionCanvas(EventType.Off, _printMode);
                marks.Content = gradingView.GetSteppingInfoActiveSizeFreeShapeMarksControl(FabricPieceItem);
                _marksInteractionCanvas = marks;
                _marksInteractionCanvas.Interaction.Event += AnyViewModel_Event;
                interactionCanvas.Children.Add(_marksInteractionCanvas.Interaction);
                Canvas.SetLeft(_marksInteractionCanvas.Interaction, Math.Max(0d, _marksInteractionCanvas.Location.X));
                Canvas.SetTop(_marksInteractionCanvas.Interaction, Math.Max(0d, _marksInteractionCanvas.Location.Y));
                _marksInteractionCanvas.Content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _marksInteractionCanvas.Dimension = new Size(300d, 150d);

                TableInteraction ranges = new TableInteraction();
                ranges.Location = new Point(_dxStart + positions.KnittingRangePosition.X, _dySmmary - positions.KnittingRangePosition.Y);
                ranges.Interaction = new FabricPieceOutlineInteractionCanvas(EventType.Off, _printMode);
                ranges.Content = gradingView.GetSteppingInfoActiveSizeKnittingRangeControl(FabricPieceItem);
                _knittingBehaviorRangesInteractionCanvas = ranges;
                _knittingBehaviorRangesInteractionCanvas.Interaction.Event += AnyViewModel_Event;
                interactionCanvas.Children.Add(_knittingBehaviorRangesInteractionCanvas.Interaction);
                Canvas.SetLeft(_knittingBehaviorRangesInteractionCanvas.Interaction, _knittingBehaviorRangesInteractionCanvas.Location.X);
                Canvas.SetTop(_knittingBehaviorRangesInteractionCanvas.Interaction, _knittingBehaviorRangesInteractionCanvas.Location.Y);
                _knittingBehaviorRangesInteractionCanvas.Content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _knittingBehaviorRangesInteractionCanvas.Dimension = new Size(300d, 150d);

                TableInteraction vector = new TableInteraction();
                vector.Location = new Point(_dxStart + positions.GeometryPosition.X, _dySmmary - positions.GeometryPosition.Y);
                vector.Interaction = new FabricPieceOutlineInteractionCanvas(EventType.Off, _printMode);
                vector.Content = gradingView.GetSteppingInfoActiveSizeContourControl(FabricPieceItem);
                _vectorInteractionCanvas = vector;
                _vectorInteractionCanvas.Interaction.Event += AnyViewModel_Event;
                interactionCanvas.Children.Add(_vectorInteractionCanvas.Interaction);
                Canvas.SetLeft(_vectorInteractionCanvas.Interaction, _vectorInteractionCanvas.Location.X);
                Canvas.SetTop(_vectorInteractionCanvas.Interaction, _vectorInteractionCanvas.Location.Y);
                _vectorInteractionCanvas.Content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _vectorInteractionCanvas.Dimension = new Size(300d, 150d);
            }

            // The inner canvas matches the unscaled outline until HH or CH rescales it.
            interactionCanvas.Width = GeometrySize.Width;
            interactionCanvas.Height = GeometrySize.Height;
        }

        /// <summary>
        /// Scales the outline and tables uniformly by the smaller of the width and height ratios,
        /// so the outline fits inside actualSize. Example: GeometrySize 200 by 100 and actualSize
        /// 400 by 400 give ratios 2 and 4, so factor 2 and a 400 by 200 canvas.
        /// </summary>
        public void HH(Size actualSize)
        {
            double x1 = actualSize.Width, xx = x1 / GeometrySize.Width, y1 = actualSize.Height, yy = y1 / GeometrySize.Height, _2x2 = Math.Min(xx, yy);
            // Cloning Data and taking fresh clones of _geometryFigures makes every call start from
            // the unscaled shape. Multiplying coordinates is enough because Update builds only
            // LineSegments, which the Cast relies on.
            PathGeometry _3x3 = (PathGeometry)_baseContourPath.Data.Clone();
            _3x3.Figures = _geometryFigures.Clone();
            foreach (PathFigure _3x3x3 in _3x3.Figures)
            {
                // _3x3x4 and _3x3x3 refer to the same figure, so assigning through either changes
                // the cloned collection in place.
                PathFigure _3x3x4 = _3x3x3;
                _3x3x4.StartPoint = new Point(_3x3x3.StartPoint.X * _2x2, _3x3x3.StartPoint.Y * _2x2);
                foreach (LineSegment _3x3x5 in _3x3x3.Segments.Cast<LineSegment>())
                {
                    LineSegment _3x3x6 = _3x3x5;
                    _3x3x6.Point = new Point(_3x3x5.Point.X * _2x2, _3x3x5.Point.Y * _2x2);
                }
            }
            _baseContourPath.Data = _3x3;
            interactionCanvas.Width = GeometrySize.Width * _2x2;
            interactionCanvas.Height = GeometrySize.Height * _2x2;
            // Here tables go to Location times the factor, without GetLocation's defaults or its Y
            // mapping. The table fields must be non-null, which holds only if Update ran in
            // specification mode.
            if (IsPrintMeasurementKnitSpecifications)
            {
                Canvas.SetLeft(_startInteractionCanvas.Interaction, _startInteractionCanvas.Location.X * _2x2);
                Canvas.SetTop(_startInteractionCanvas.Interaction, _startInteractionCanvas.Location.Y * _2x2);
                Canvas.SetLeft(_summaryInteractionCanvas.Interaction, _summaryInteractionCanvas.Location.X * _2x2);
                Canvas.SetTop(_summaryInteractionCanvas.Interaction, _summaryInteractionCanvas.Location.Y * _2x2);
                Canvas.SetLeft(_marksInteractionCanvas.Interaction, _marksInteractionCanvas.Location.X * _2x2);
                Canvas.SetTop(_marksInteractionCanvas.Interaction, _marksInteractionCanvas.Location.Y * _2x2);
                Canvas.SetLeft(_knittingBehaviorRangesInteractionCanvas.Interaction, _knittingBehaviorRangesInteractionCanvas.Location.X * _2x2);
                Canvas.SetTop(_knittingBehaviorRangesInteractionCanvas.Interaction, _knittingBehaviorRangesInteractionCanvas.Location.Y * _2x2);
                Canvas.SetLeft(_vectorInteractionCanvas.Interaction, _vectorInteractionCanvas.Location.X * _2x2);
                Canvas.SetTop(_vectorInteractionCanvas.Interaction, _vectorInteractionCanvas.Location.Y * _2x2);
            }
        }

        /// <summary>
        /// Fits the outline and tables into actualSize and sizes AssociatedCanvas. Without tables
        /// it defers to HH; with tables it starts from the same minimum ratio and, unless printing,
        /// lowers it until every table fits.
        /// </summary>
        public void CH(Size actualSize)
        {
            double height_Max = 0;
            // The null test on the Start table stands for all five, since Update creates them
            // together.
            if (_startInteractionCanvas == null || !IsPrintMeasurementKnitSpecifications)
            {
                HH(actualSize);
                // The extra 2 matches the margin added to AssociatedCanvas below.
                height_Max = actualSize.Height + 2;
            }
            else
            {
                Size sstc_A = _startInteractionCanvas.Dimension;
                Size sstc_B = _summaryInteractionCanvas.Dimension;
                Size sstc_C = _marksInteractionCanvas.Dimension;
                Size sstc_D = _knittingBehaviorRangesInteractionCanvas.Dimension;
                Size sstc_E = _vectorInteractionCanvas.Dimension;
                // Example: actualSize 1000 by 800 and GeometrySize 500 by 500 give u 2, v 1.6 and
                // a starting w of 1.6.
                double u = actualSize.Width / GeometrySize.Width, v = actualSize.Height / GeometrySize.Height, w = Math.Min(u, v);
                bool bs;
                Point bt;
                // The fit loop is skipped while printing, so printed tables use the starting ratio
                // even if they overflow actualSize.
                if (!PrintContext.IsPrinting)
                {
                    // Each pass checks all five tables at the current ratio against both edges of
                    // actualSize. Example: if the Start table at w 1.6 ends at x 1040 against a
                    // width of 1000, w drops to 1.55 and every table is checked again.
                    do
                    {
                        bs = false;
                        bt = GetLocation(_startInteractionCanvas.Location, w, InteractionPoint.Start);
                        if (bt.X + sstc_A.Width > actualSize.Width)
                        {
                            bs = true;
                        }
                        if (bt.Y + sstc_A.Height > actualSize.Height)
                        {
                            bs = true;
                        }
                        bt = GetLocation(_summaryInteractionCanvas.Location, w, InteractionPoint.Summary);
                        if (bt.X + sstc_B.Width > actualSize.Width)
                        {
                            bs = true;
                        }
                        if (bt.Y + sstc_B.Height > actualSize.Height)
                        {
                            bs = true;
                        }
                        bt = GetLocation(_marksInteractionCanvas.Location, w, InteractionPoint.Marks);
                        if (bt.X + sstc_C.Width > actualSize.Width)
                        {
                            bs = true;
                        }
                        if (bt.Y + sstc_C.Height > actualSize.Height)
                        {
                            bs = true;
                        }
                        bt = GetLocation(_knittingBehaviorRangesInteractionCanvas.Location, w, InteractionPoint.KnittingRanges);
                        if (bt.X + sstc_D.Width > actualSize.Width)
                        {
                            bs = true;
                        }
                        if (bt.Y + sstc_D.Height > actualSize.Height)
                        {
                            bs = true;
                        }

                        bt = GetLocation(_vectorInteractionCanvas.Location, w, InteractionPoint.Vector);
                        if (bt.X + sstc_E.Width > actualSize.Width)
                        {
                            bs = true;
                        }
                        if (bt.Y + sstc_E.Height > actualSize.Height)
                        {
                            bs = true;
                        }

                        if (bs)
                        {
                            w -= 0.05;
                            // The floor of 0.01 ends the loop even while tables still overflow.
                            // This lets it finish when a fixed 300 by 150 Dimension is larger than
                            // actualSize at every ratio.
                            if (w <= 0)
                            {
                                w = 0.01;
                                break;
                            }
                        }
                    } while (bs);
                }
                // ps is the final ratio, applied to both the outline figures and the table
                // positions.
                double ps = w;
                // Unlike HH, the existing Data object is reused; only its figures are replaced
                // with a scaled clone of _geometryFigures.
                PathGeometry _3x3 = (PathGeometry)_baseContourPath.Data;
                _3x3.Figures = _geometryFigures.Clone();
                foreach (PathFigure _3x3x3 in _3x3.Figures)
                {
                    PathFigure _3x3x4 = _3x3x3;
                    _3x3x4.StartPoint = new Point(_3x3x3.StartPoint.X * ps, _3x3x3.StartPoint.Y * ps);
                    foreach (LineSegment _3x3x5 in _3x3x3.Segments.Cast<LineSegment>())
                    {
                        LineSegment _3x3x6 = _3x3x5;
                        _3x3x6.Point = new Point(_3x3x5.Point.X * ps, _3x3x5.Point.Y * ps);
                    }

                }

                // Tables are placed through GetLocation at the final ratio. height_Max tracks the
                // lowest table bottom; the outline's own height is not added in this branch.
                if (_startInteractionCanvas != null)
                {
                    if (IsPrintMeasurementKnitSpecifications)
                    {
                        Point ssc_aa = GetLocation(_startInteractionCanvas.Location, ps, InteractionPoint.Start);
                        Canvas.SetLeft(_startInteractionCanvas.Interaction, ssc_aa.X);
                        Canvas.SetTop(_startInteractionCanvas.Interaction, ssc_aa.Y);
                        height_Max = Math.Max(height_Max, ssc_aa.Y + sstc_A.Height);
                    }
                }
                if (_summaryInteractionCanvas != null)
                {
                    if (IsPrintMeasurementKnitSpecifications)
                    {
                        Point ssc_aa = GetLocation(_summaryInteractionCanvas.Location, ps, InteractionPoint.Summary);
                        Canvas.SetLeft(_summaryInteractionCanvas.Interaction, ssc_aa.X);
                        Canvas.SetTop(_summaryInteractionCanvas.Interaction, ssc_aa.Y);
                        height_Max = Math.Max(height_Max, ssc_aa.Y + sstc_B.Height);
                    }
                }
                if (_marksInteractionCanvas != null)
                {
                    if (IsPrintMeasurementKnitSpecifications)
                    {
                        Point ssc_aa = GetLocation(_marksInteractionCanvas.Location, ps, InteractionPoint.Marks);
                        Canvas.SetLeft(_marksInteractionCanvas.Interaction, ssc_aa.X);
                        Canvas.SetTop(_marksInteractionCanvas.Interaction, ssc_aa.Y);
                        height_Max = Math.Max(height_Max, ssc_aa.Y + sstc_C.Height);
                    }
                }
                if (_knittingBehaviorRangesInteractionCanvas != null)
                {
                    if (IsPrintMeasurementKnitSpecifications)
                    {
                        Point ssc_aa = GetLocation(_knittingBehaviorRangesInteractionCanvas.Location, ps, InteractionPoint.KnittingRanges);
                        Canvas.SetLeft(_knittingBehaviorRangesInteractionCanvas.Interaction, ssc_aa.X);
                        Canvas.SetTop(_knittingBehaviorRangesInteractionCanvas.Interaction, ssc_aa.Y);
                        height_Max = Math.Max(height_Max, ssc_aa.Y + sstc_D.Height);
                    }
                }
                if (_vectorInteractionCanvas != null)
                {
                    if (IsPrintMeasurementKnitSpecifications)
                    {
                        Point ssc_aa = GetLocation(_vectorInteractionCanvas.Location, ps, InteractionPoint.Vector);
                        Canvas.SetLeft(_vectorInteractionCanvas.Interaction, ssc_aa.X);
                        Canvas.SetTop(_vectorInteractionCanvas.Interaction, ssc_aa.Y);
                        height_Max = Math.Max(height_Max, ssc_aa.Y + sstc_E.Height);
                    }
                }
            }
            // Example: actualSize 1000 by 800 with the lowest table ending at 650 gives a 1002 by
            // 650 canvas. Without tables the height is actualSize height plus 2.
            AssociatedCanvas.Width = actualSize.Width + 2;
            AssociatedCanvas.Height = Math.Min(actualSize.Height + 2, height_Max);
        }

        /// <summary>
        /// Applies a stored layout from the print item to the elements, and does nothing while
        /// printing. The outer canvas always takes the item's position, rotation, scale and hidden
        /// flag.
        /// </summary>
        public void Set(IPrintItemSingleShape printItem)
        {
            if (PrintContext.IsPrinting)
            {
                return;
            }

            Canvas.SetLeft(AssociatedCanvas, printItem.Position.X);
            Canvas.SetTop(AssociatedCanvas, printItem.Position.Y);

            _fabricPieceOutlineInteractionCanvas.Rotation = printItem.Rotation;
            _fabricPieceOutlineInteractionCanvas.Scale = printItem.Scaling;
            _fabricPieceOutlineInteractionCanvas.Visibility = !printItem.IsHidden ? Visibility.Visible : Visibility.Collapsed;

            // For each existing element, a stored scaling of exactly 0 marks a layout that was
            // never saved, so the position from Update or CH is kept. Any other value applies the
            // stored position, rotation and scale.
            double ds;
            if (_startInteractionCanvas != null)
            {
                ds = printItem.StartText.Scaling;
                if (!ds.Equals(0d))
                {
                    Canvas.SetLeft(_startInteractionCanvas.Interaction, printItem.StartText.Position.X);
                    Canvas.SetTop(_startInteractionCanvas.Interaction, printItem.StartText.Position.Y);
                    _startInteractionCanvas.Interaction.Rotation = printItem.StartText.Rotation;
                    _startInteractionCanvas.Interaction.Scale = printItem.StartText.Scaling;
                }
            }
            if (_summaryInteractionCanvas != null)
            {
                ds = printItem.SummaryText.Scaling;
                if (!ds.Equals(0d))
                {
                    Canvas.SetLeft(_summaryInteractionCanvas.Interaction, printItem.SummaryText.Position.X);
                    Canvas.SetTop(_summaryInteractionCanvas.Interaction, printItem.SummaryText.Position.Y);
                    _summaryInteractionCanvas.Interaction.Rotation = printItem.SummaryText.Rotation;
                    _summaryInteractionCanvas.Interaction.Scale = printItem.SummaryText.Scaling;
                }
            }
            if (_marksInteractionCanvas != null)
            {
                ds = printItem.MarksText.Scaling;
                if (!ds.Equals(0d))
                {
                    Canvas.SetLeft(_marksInteractionCanvas.Interaction, printItem.MarksText.Position.X);
                    Canvas.SetTop(_marksInteractionCanvas.Interaction, printItem.MarksText.Position.Y);
                    _marksInteractionCanvas.Interaction.Rotation = printItem.MarksText.Rotation;
                    _marksInteractionCanvas.Interaction.Scale = printItem.MarksText.Scaling;
                }
            }
            if (_knittingBehaviorRangesInteractionCanvas != null)
            {
                ds = printItem.KnittingRangesText.Scaling;
                if (!ds.Equals(0d))
                {
                    Canvas.SetLeft(_knittingBehaviorRangesInteractionCanvas.Interaction, printItem.KnittingRangesText.Position.X);
                    Canvas.SetTop(_knittingBehaviorRangesInteractionCanvas.Interaction, printItem.KnittingRangesText.Position.Y);
                    _knittingBehaviorRangesInteractionCanvas.Interaction.Rotation = printItem.KnittingRangesText.Rotation;
                    _knittingBehaviorRangesInteractionCanvas.Interaction.Scale = printItem.KnittingRangesText.Scaling;
                }
            }
            if (_vectorInteractionCanvas != null)
            {
                ds = printItem.Vector.Scaling;
                if (!ds.Equals(0d))
                {
                    Canvas.SetLeft(_vectorInteractionCanvas.Interaction, printItem.Vector.Position.X);
                    Canvas.SetTop(_vectorInteractionCanvas.Interaction, printItem.Vector.Position.Y);
                    _vectorInteractionCanvas.Interaction.Rotation = printItem.Vector.Rotation;
                    _vectorInteractionCanvas.Interaction.Scale = printItem.Vector.Scaling;
                }
            }
            if (_fSummaryCanvas != null)
            {
                ds = printItem.BaseContourText.Scaling;
                if (!ds.Equals(0d))
                {
                    Canvas.SetLeft(_fSummaryCanvas, printItem.BaseContourText.Position.X);
                    Canvas.SetTop(_fSummaryCanvas, printItem.BaseContourText.Position.Y);
                    _fSummaryCanvas.Rotation = printItem.BaseContourText.Rotation;
                    _fSummaryCanvas.Scale = printItem.BaseContourText.Scaling;
                }
            }

            // Stroke thickness follows the item's overall scaling; see ScaleToFactor for the
            // mapping.
            ScaleToFactor(printItem.Scaling);
        }

        /// <summary>
        /// Reverse of the other Set: writes each existing element's rotation, scale and Canvas
        /// position back into the print item. The outer canvas position itself is not written here.
        /// </summary>
        public void Set(IPrintItemSingleShapeRw printItem)
        {
            if (_startInteractionCanvas != null)
            {
                printItem.StartText.Rotation = _startInteractionCanvas.Interaction.Rotation;
                printItem.StartText.Scaling = _startInteractionCanvas.Interaction.Scale;
                printItem.StartText.Position = new Point3D(Canvas.GetLeft(_startInteractionCanvas.Interaction), Canvas.GetTop(_startInteractionCanvas.Interaction));
            }
            if (_summaryInteractionCanvas != null)
            {
                printItem.SummaryText.Rotation = _summaryInteractionCanvas.Interaction.Rotation;
                printItem.SummaryText.Scaling = _summaryInteractionCanvas.Interaction.Scale;
                printItem.SummaryText.Position = new Point3D(Canvas.GetLeft(_summaryInteractionCanvas.Interaction), Canvas.GetTop(_summaryInteractionCanvas.Interaction));
            }
            if (_marksInteractionCanvas != null)
            {
                printItem.MarksText.Rotation = _marksInteractionCanvas.Interaction.Rotation;
                printItem.MarksText.Scaling = _marksInteractionCanvas.Interaction.Scale;
                printItem.MarksText.Position = new Point3D(Canvas.GetLeft(_marksInteractionCanvas.Interaction), Canvas.GetTop(_marksInteractionCanvas.Interaction));
            }
            if (_knittingBehaviorRangesInteractionCanvas != null)
            {
                printItem.KnittingRangesText.Rotation = _knittingBehaviorRangesInteractionCanvas.Interaction.Rotation;
                printItem.KnittingRangesText.Scaling = _knittingBehaviorRangesInteractionCanvas.Interaction.Scale;
                printItem.KnittingRangesText.Position = new Point3D(Canvas.GetLeft(_knittingBehaviorRangesInteractionCanvas.Interaction), Canvas.GetTop(_knittingBehaviorRangesInteractionCanvas.Interaction));
            }
            if (_vectorInteractionCanvas != null)
            {
                printItem.Vector.Rotation = _vectorInteractionCanvas.Interaction.Rotation;
                printItem.Vector.Scaling = _vectorInteractionCanvas.Interaction.Scale;
                printItem.Vector.Position = new Point3D(Canvas.GetLeft(_vectorInteractionCanvas.Interaction), Canvas.GetTop(_vectorInteractionCanvas.Interaction));
            }
            // _fSummaryCanvas gets Canvas.Left and Top only from the other Set, so before that
            // GetLeft and GetTop return WPF's default of NaN.
            if (_fSummaryCanvas != null)
            {
                printItem.BaseContourText.Rotation = _fSummaryCanvas.Rotation;
                printItem.BaseContourText.Scaling = _fSummaryCanvas.Scale;
                printItem.BaseContourText.Position = new Point3D(Canvas.GetLeft(_fSummaryCanvas), Canvas.GetTop(_fSummaryCanvas));
            }
        }

        /// <summary>
        /// Thins the outline stroke as the scale grows: 30 minus width/5, floored at 2.5, while
        /// zero or negative input restores 30. Examples: 50 gives 20, 100 gives 10, and 137.5 or
        /// more gives 2.5.
        /// </summary>
        public void ScaleToFactor(double width)
        {
            if (width > 0d)
            {
                double thickness = 30d - width / 5.0d;
                if (thickness < 2.5d)
                {
                    thickness = 2.5d;
                }
                _baseContourPath.StrokeThickness = thickness;
                return;
            }
            _baseContourPath.StrokeThickness = 30d;
        }

        /// <summary>
        /// Places a table relative to the outline at scale factor size. A stored center of exactly
        /// (0,0) means the table has no saved position, so it gets a default spot: Start at the
        /// lower left, Summary at the upper right, Marks at the origin and KnittingRanges at the
        /// lower right. While printing, those defaults come from ActualSize (centimetres converted
        /// to pixels) and ignore size.
        /// </summary>
        private Point GetLocation(Point center, double size, InteractionPoint interactionPoint)
        {
            Point location = new Point();

            // Only exact zero on both axes counts as no stored position; a center such as (0,
            // 0.001) takes the mapped branch below.
            if (center.X.Equals(0.0d) && center.Y.Equals(0.0d))
            {
                if (!PrintContext.IsPrinting)
                {
                    switch (interactionPoint)
                    {
                        // BaseContour defaults to a small inset of one five-hundredth of the
                        // scaled geometry on each axis.
                        case InteractionPoint.BaseContour:
                            location = new Point(GeometrySize.Width * size / 500.0d, GeometrySize.Height * size / 500.0d);
                            break;
                        case InteractionPoint.Start:
                            location = new Point(0, GeometrySize.Height * size);
                            break;
                        case InteractionPoint.Summary:
                            location = new Point(GeometrySize.Width * size, 0);
                            break;
                        case InteractionPoint.Marks:
                            location = new Point(0, 0);
                            break;
                        case InteractionPoint.KnittingRanges:
                            location = new Point(GeometrySize.Width * size, GeometrySize.Height * size);
                            break;
                        // Vector has no case in either switch, so a Vector table whose Location is
                        // exactly (0, 0) lands here and throws ArgumentOutOfRangeException.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    switch (interactionPoint)
                    {
                        case InteractionPoint.BaseContour:
                            location = new Point(ActualSize.Width / 500.0d, ActualSize.Height / 500.0d);
                            break;
                        case InteractionPoint.Start:
                            location = new Point(0, ActualSize.Height);
                            break;
                        case InteractionPoint.Summary:
                            location = new Point(ActualSize.Width, 0);
                            break;
                        case InteractionPoint.Marks:
                            location = new Point(0, 0);
                            break;
                        case InteractionPoint.KnittingRanges:
                            location = new Point(ActualSize.Width, ActualSize.Height);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
            else
            {
                // A stored center is scaled by size: x adds the same 1/500 inset as BaseContour,
                // and y counts down from the scaled geometry height. Example: GeometrySize 500 by
                // 400, size 2 and center (100, 50) give (202, 700).
                location = new Point(
                    GeometrySize.Width * size / 500.0d + center.X * size,
                    GeometrySize.Height * size - center.Y * size);
            }

            return location;
        }

        /// <summary>
        /// Shared handler for every child interaction canvas. It compares the sender with each
        /// element's canvas and re-raises Event with that element's tag and the three values
        /// unchanged; a sender that matches none raises nothing.
        /// </summary>
        private void AnyViewModel_Event(object sender, EventArgs<Sheet.SlideMode, double, double> e)
        {
            if (_startInteractionCanvas != null)
            {
                if (sender.Equals(_startInteractionCanvas.Interaction))
                {
                    Event?.Invoke(this, new EventArgs<InteractionPoint, Sheet.SlideMode, double, double>(InteractionPoint.Start, e.Value1, e.Value2, e.Value3));
                }
            }
            if (_summaryInteractionCanvas != null)
            {
                if (sender.Equals(_summaryInteractionCanvas.Interaction))
                {
                    Event?.Invoke(this, new EventArgs<InteractionPoint, Sheet.SlideMode, double, double>(InteractionPoint.Summary, e.Value1, e.Value2, e.Value3));
                }
            }
            if (_marksInteractionCanvas != null)
            {
                if (sender.Equals(_marksInteractionCanvas.Interaction))
                {
                    Event?.Invoke(this, new EventArgs<InteractionPoint, Sheet.SlideMode, double, double>(InteractionPoint.Marks, e.Value1, e.Value2, e.Value3));
                }
            }
            if (_knittingBehaviorRangesInteractionCanvas != null)
            {
                if (sender.Equals(_knittingBehaviorRangesInteractionCanvas.Interaction))
                {
                    Event?.Invoke(this, new EventArgs<InteractionPoint, Sheet.SlideMode, double, double>(InteractionPoint.KnittingRanges, e.Value1, e.Value2, e.Value3));
                }
            }
            if (_vectorInteractionCanvas != null)
            {
                if (sender.Equals(_vectorInteractionCanvas.Interaction))
                {
                    Event?.Invoke(this, new EventArgs<InteractionPoint, Sheet.SlideMode, double, double>(InteractionPoint.Vector, e.Value1, e.Value2, e.Value3));
                }
            }
            if (_fSummaryCanvas != null)
            {
                if (sender.Equals(_fSummaryCanvas))
                {
                    Event?.Invoke(this, new EventArgs<InteractionPoint, Sheet.SlideMode, double, double>(InteractionPoint.BaseContour, e.Value1, e.Value2, e.Value3));
                }
            }
        }

        /// <summary>
        /// Converts centimetres to WPF's 96-per-inch units. Example: 2.54 cm gives 96.
        /// </summary>
        private double ScaleToSheet(double x)
        {
            return x * 96.0d / 2.54d;
        }

        /// <summary>
        /// Walks the same steppings as Update, but adds Y instead of subtracting it. It returns how
        /// far the path reaches left of its start and above it, so that offsetting by these keeps
        /// the drawn path at or right of 0 and at or below 0. Example: steps (-3, 2) then (5, 1)
        /// reach (-3, 2) then (2, 3), giving (3, 3).
        /// </summary>
        private Size GetSingleShapeTextSize(IRasterizeInformation[] ri)
        {
            Point shapeBasePoint = new Point(0, 0);
            double
                maxSSMinX = 0,
                maxSSMaxY = 0;
            ITableRefShapeLine tableRef = SingleShapeItemViewModel.SingleShape.TableShapeLine;
            bool isFirstNoFollowing = true;
            bool isFirstNFollowing = true;
            foreach (IRasterizeInformation r in ri)
            {
                if (r.SteppingsInCm != null && r.ShapeLineKeys != null)
                {
                    List<Point3D> points = r.SteppingsInCm.ToList();
                    List<Key16> cat = r.ShapeLineKeys.ToList();
                    for (int i = 0; i < points.Count; i++)
                    {
                        Point3D point = points[i];
                        Key16 key = cat[i];
                        ITableItemRefShapeLine tableItem = tableRef[key];
                        if (tableItem.LineLocationForMainLine == LineLocation.Normal)
                        {
                            // As in Update, the pen returns to the origin at the first Normal
                            // point and at the first other point, so both figures are measured the
                            // same way.
                            if (isFirstNoFollowing)
                            {
                                shapeBasePoint = new Point();
                                isFirstNoFollowing = false;
                            }
                        }
                        else
                        {
                            if (isFirstNFollowing)
                            {
                                shapeBasePoint = new Point();
                                isFirstNFollowing = false;
                            }
                        }
                        shapeBasePoint.X += point.X;
                        shapeBasePoint.Y += point.Y;
                        // Both maxima start at 0, so a path that never goes left or up yields a
                        // zero offset on that axis.
                        if (shapeBasePoint.X < 0)
                        {
                            maxSSMinX = Math.Max(maxSSMinX, Math.Abs(shapeBasePoint.X));
                        }
                        if (shapeBasePoint.Y > 0)
                        {
                            maxSSMaxY = Math.Max(maxSSMaxY, shapeBasePoint.Y);
                        }
                    }
                }
            }
            return new Size(maxSSMinX, maxSSMaxY);
        }
    }

}
