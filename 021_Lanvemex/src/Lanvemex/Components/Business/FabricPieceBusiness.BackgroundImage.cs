/*
 * Turns a region of a background image, chosen by a selection rectangle and the colours under it,
 * into outline shapes of a fabric piece. GenerateBgImageFromColor samples the selected colours and
 * builds a byte mask of the connected region with GetMask and FillARegion. It traces the region's
 * border and a second contour with TraceBorder and FindContour, then turns the direction chains
 * into pixel polylines. The polylines are simplified until their point counts fit limits, then
 * walked against the full point lists to give each kept point a SteppingHeight.
 * GenerateShapesFromBgImage turns those points into grading points and poly shapes, and the shape
 * data is serialized last.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using A;
using Lanvemex;

namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        /// <summary>
        /// Creates the grading points once from the stepping heights, then for each single shape
        /// view model of the piece sets a poly shape from them and updates its lines. The grading
        /// points are added to the piece's grading table before any shape is built, and the same
        /// list is passed to every shape.
        /// </summary>
        internal void GenerateShapesFromBgImage(
            ITableItemFabricPieceViewModel fabricPieceViewModel,
            Position<double> offsetPosition,
            ShapeElementType shapeElementType, List<Tuple<Position<double>, SteppingHeight>> steppingHeights, Key16 strokeLineTypeKey)
        {
            var gradingPoints = GetGradingPoints(fabricPieceViewModel, steppingHeights, shapeElementType);
            var gradingTable = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            foreach (var element in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                arx.ShapeRepository.SetPolyShape(element, shapeElementType, gradingTable, gradingPoints, offsetPosition, strokeLineTypeKey);
                arx.ShapesBusiness.UpdateShapeLine(element, true, true, true, null);
            }
        }

        /// <summary>
        /// Reads the background image from the piece's image pool and returns without change when
        /// the key does not give a BitmapSource. The selection rectangle is mapped to pixel columns
        /// and rows, every colour sampled inside it marks the region, and the region is found from
        /// the selection's corner. If the simplified outline and contour still exceed the point
        /// limit after the tolerance attempts, the method returns without creating shapes or
        /// serializing.
        /// </summary>
        internal void GenerateBgImageFromColor(ITableItemBackgroundImageViewModel backgroundImageItemViewModel, ITableItemFabricPieceViewModel fabricPiecePattern,
            Rect shapeSelectionRect)
        {
            if (!(fabricPiecePattern.ShapeDataViewModel.ShapeData.ImagePool
                      .GetImage(backgroundImageItemViewModel.ImageKey) is BitmapSource backgroundImageSource)) return;
            // Both the sampling below and GetMask read from this converted copy, so they compare
            // colours in the same pixel format.
            var bgImage = BitmapFactory.ConvertToPbgra32Format(backgroundImageSource);
            var bgImgCenter = bgImage.PixelWidth / 2;

            // Columns are measured from the image's horizontal centre: with PixelWidth 200 (centre
            // 100), Position.X 50 and a selection from 40 to 90, columns run from 100 + 40 - 50 =
            // 90 to 100 + 90 - 50 = 140, then are clamped to 0 and PixelWidth - 1.
            var toPointX = bgImgCenter + shapeSelectionRect.Right - backgroundImageItemViewModel.Position.X;
            var columnTo = (int)Math.Min(toPointX, bgImage.PixelWidth - 1);
            var fromPointX = bgImgCenter + shapeSelectionRect.Left - backgroundImageItemViewModel.Position.X;
            var columnFrom = (int)Math.Max(fromPointX, 0);

            // Rows are flipped against PixelHeight: with PixelHeight 300, Position.Y 10 and Top
            // 60, the row is 300 - (60 - 10) = 250. Top gives rowFrom and Bottom gives rowTo, each
            // clamped into the image.
            var toPointY = bgImage.PixelHeight - (shapeSelectionRect.Top - backgroundImageItemViewModel.Position.Y);
            var rowFrom = (int)Math.Max(toPointY, 0);
            var fromPointY = bgImage.PixelHeight - (shapeSelectionRect.Bottom - backgroundImageItemViewModel.Position.Y);
            var rowTo = (int)Math.Min(fromPointY, bgImage.PixelHeight - 1);

            // The set keeps each sampled colour once; the CUJ.J steps decide how densely the
            // selection is sampled, and an empty row or column range leaves the set empty.
            var colors = new HashSet<Color>();
            for (var y = rowFrom; y <= rowTo; y += CUJ.J(69640))
                for (var x = columnFrom; x <= columnTo; x += CUJ.J(69636))
                    colors.Add(bgImage.GetPixel(x, y));

            var matrixWidth = bgImage.PixelWidth + CUJ.J(69644);
            var matrixHeight = bgImage.PixelHeight + CUJ.J(69648);
            var regionValue = (byte)CUJ.J(69652);

            // The seed is the clamped corner of the selection; GetMask shifts it by one cell
            // because mask cell (x, y) holds image pixel (x - 1, y - 1).
            var seedPoint = new Position<int>(columnFrom, rowFrom);
            var mask = GetMask(matrixWidth, matrixHeight, bgImage, colors.ToList(), seedPoint, regionValue);
            // The outline trace also reports its start and stop cells, and the contour trace runs
            // between those same two cells.
            var outlineTrace = TraceBorder(mask, matrixWidth, regionValue, out var outlineStart, out var outlineStop, CUJ.J(69656) != 0);
            var contourTrace = FindContour(mask, matrixWidth, regionValue, outlineStart, outlineStop);

            // offsetPosition puts the trace start in image space with y flipped against
            // PixelHeight; shifted by the background image's position it anchors both polylines,
            // and unshifted it is what GenerateShapesFromBgImage receives.
            var coefficient = bgImage.PixelWidth / CUJ.J(69660);
            var offsetPosition = new Position<double>(outlineStart.X - coefficient, bgImage.PixelHeight - outlineStart.Y);
            var pxPointsOnOutline = BuildPolylineFromDirections(outlineTrace, new Point(offsetPosition.X + backgroundImageItemViewModel.Position.X,
                offsetPosition.Y + backgroundImageItemViewModel.Position.Y));
            var pxPointsOnContour = BuildPolylineFromDirections(contourTrace, new Point(offsetPosition.X + backgroundImageItemViewModel.Position.X,
                offsetPosition.Y + backgroundImageItemViewModel.Position.Y));
            // Only main lines of the selected size's shape are counted, so the existing lines take
            // part in the point limit below.
            var shapeLineCount = fabricPiecePattern
                .GetSingleShapeViewModel(fabricPiecePattern.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel)
                .TableShapeLineViewModel.Items.Count(IsCountedShapeLine);

            var tolerance = CUJ.acqt(69664);
            var toleranceStep = CUJ.acqt(69672);
            // Long polylines get a first simplification; short ones are kept as they are.
            var reducedOutline = pxPointsOnOutline.Count > CUJ.J(69680) ? SimplifyPolyline(pxPointsOnOutline, CUJ.acqt(69684)) : pxPointsOnOutline;
            var reducedContour = pxPointsOnContour.Count > CUJ.J(69692) ? SimplifyPolyline(pxPointsOnContour, CUJ.acqt(69696)) : pxPointsOnContour;
            // Each attempt raises the tolerance by one step and simplifies again from the full
            // pixel lists, not from the previous reduction, so reductions do not compound. The
            // loop ends early once the reduced count alone and the count plus existing lines are
            // both under their limits.
            for (var attempt = CUJ.J(69704); attempt < CUJ.J(69720); attempt += CUJ.J(69716))
            {
                if (reducedOutline.Count + reducedContour.Count < CUJ.J(69708) &&
                    reducedOutline.Count + reducedContour.Count + shapeLineCount < CUJ.J(69712))
                    break;
                tolerance += toleranceStep;
                reducedOutline = SimplifyPolyline(pxPointsOnOutline, tolerance);
                reducedContour = SimplifyPolyline(pxPointsOnContour, tolerance);
            }
            // A result still over the limit leaves the pattern untouched: no shapes are built and
            // nothing is serialized.
            if (reducedOutline.Count + reducedContour.Count + shapeLineCount > CUJ.J(69724)) return;

            // The first entry always comes from the first reduced outline point with a fixed
            // SteppingHeight; every later entry is added only at a reduced point.
            var steppingHeights = new List<Tuple<Position<double>, SteppingHeight>>
            {
                Tuple.Create(new Position<double>(reducedOutline[CUJ.J(69728)].X, reducedOutline[CUJ.J(69732)].Y), (SteppingHeight)CUJ.J(69736))
            };

            var state = (SteppingState)CUJ.J(69740);
            var reducedIndex = CUJ.J(69744);
            var currentReducedPoint = reducedOutline[CUJ.J(69748)];
            // Walks the full outline in order; each time a pixel point equals the next reduced
            // point, the state gathered since the previous reduced point picks its SteppingHeight,
            // the state resets and matching moves on to the following reduced point.
            for (var pointIndex = CUJ.J(69752); pointIndex < pxPointsOnOutline.Count; pointIndex += CUJ.J(69824))
            {
                var point = pxPointsOnOutline[pointIndex];
                // When pointIndex reaches the end position tested here, the walk stops if the
                // point at pointIndex - CUJ.J(69760) is already one of the reduced points.
                if (pointIndex + CUJ.J(69756) == pxPointsOnOutline.Count)
                {
                    var nextToCurrentPoint = pxPointsOnOutline[pointIndex - CUJ.J(69760)];
                    if (reducedOutline.Any(reducedPoint => reducedPoint == nextToCurrentPoint))
                        break;
                }

                if (point == reducedOutline[reducedIndex])
                {
                    SteppingHeight steppingHeight;
                    if (state == 0)
                        steppingHeight = (SteppingHeight)CUJ.J(69768);
                    else if ((byte)state == CUJ.J(69764))
                        steppingHeight = (SteppingHeight)CUJ.J(69772);
                    else
                        steppingHeight = (SteppingHeight)CUJ.J(69776);

                    state = (SteppingState)CUJ.J(69780);
                    // A point equal to the last recorded position is not added again, which
                    // matters when a reduced point repeats the starting entry.
                    if (!steppingHeights.Last().Item1.X.Equals(point.X) || !steppingHeights.Last().Item1.Y.Equals(point.Y))
                        steppingHeights.Add(Tuple.Create(new Position<double>(point.X, point.Y), steppingHeight));

                    reducedIndex += CUJ.J(69784);
                    if (reducedIndex == reducedOutline.Count)
                        break;
                    currentReducedPoint = reducedOutline[reducedIndex];
                }
                else if ((byte)state != CUJ.J(69788) && !point.Y.Equals(currentReducedPoint.Y))
                {
                    if ((int)point.Y % CUJ.J(69792) == 0)
                    {
                        if ((byte)state == CUJ.J(69796))
                            state = (SteppingState)CUJ.J(69800);
                        else if ((byte)state == CUJ.J(69804))
                            state = (SteppingState)CUJ.J(69808);
                    }
                    else if (state == 0)
                        state = (SteppingState)CUJ.J(69812);
                    else if ((byte)state == CUJ.J(69816))
                        state = (SteppingState)CUJ.J(69820);
                }
            }

            // The contour is walked backwards, from its last pixel point to its first, matching
            // reduced points from the end, so its entries follow the outline's in reverse contour
            // order.
            state = (SteppingState)CUJ.J(69828);
            var lastContourY = reducedContour[reducedContour.Count - CUJ.J(69832)].Y;
            // Picks one of two starting indices depending on whether two reduced points near the
            // end of the contour share the same y.
            reducedIndex = lastContourY.Equals(reducedContour[reducedContour.Count - CUJ.J(69836)].Y)
                ? reducedContour.Count - CUJ.J(69844)
                : reducedContour.Count - CUJ.J(69840);
            currentReducedPoint = reducedContour[CUJ.J(69848)];
            // Same matching as the outline walk, but the reduced index moves down, and the walk
            // stops once it drops below its lower bound.
            for (var pointIndex = pxPointsOnContour.Count - CUJ.J(69852); pointIndex >= CUJ.J(69924); pointIndex -= CUJ.J(69920))
            {
                var point = pxPointsOnContour[pointIndex];
                if (point == reducedContour[reducedIndex])
                {
                    SteppingHeight steppingHeight;
                    if (state == 0)
                        steppingHeight = (SteppingHeight)CUJ.J(69860);
                    else if ((byte)state == CUJ.J(69856))
                        steppingHeight = (SteppingHeight)CUJ.J(69864);
                    else
                        steppingHeight = (SteppingHeight)CUJ.J(69868);

                    if (!steppingHeights.Last().Item1.X.Equals(point.X) || !steppingHeights.Last().Item1.Y.Equals(point.Y))
                        steppingHeights.Add(Tuple.Create(new Position<double>(point.X, point.Y), steppingHeight));

                    state = (SteppingState)CUJ.J(69872);
                    reducedIndex -= CUJ.J(69876);
                    if (reducedIndex < CUJ.J(69880))
                        break;
                    currentReducedPoint = reducedContour[reducedIndex];
                }
                else if ((byte)state != CUJ.J(69884) && !point.Y.Equals(currentReducedPoint.Y))
                {
                    if ((int)point.Y % CUJ.J(69888) == 0)
                    {
                        if ((byte)state == CUJ.J(69892))
                            state = (SteppingState)CUJ.J(69896);
                        else if ((byte)state == CUJ.J(69900))
                            state = (SteppingState)CUJ.J(69904);
                    }
                    else if (state == 0)
                        state = (SteppingState)CUJ.J(69908);
                    else if ((byte)state == CUJ.J(69912))
                        state = (SteppingState)CUJ.J(69916);
                }
            }

            // Without a colour match the stroke line type key stays the default Key16 and the
            // shape element type keeps this CUJ.J value.
            var strokeLineTypeKey = new Key16();
            var shapeElementType = (ShapeElementType)CUJ.J(69928);
            // Colour decides only when the sampled colour count equals the given count: a match
            // with the fixed reference RGB switches the shape element type, any other colour takes
            // the key of the first colour table item whose Color is in the sampled set.
            if (colors.Count == CUJ.J(69932))
            {
                var referenceColor = Color.FromRgb((byte)CUJ.J(69936), (byte)CUJ.J(69940), (byte)CUJ.J(69944));
                var selectedColor = colors.First();
                if (selectedColor.Equals(referenceColor))
                {
                    shapeElementType = (ShapeElementType)CUJ.J(69948);
                }
                else
                {
                    var colorItem = fabricPiecePattern.ShapeDataViewModel.TableColorViewModel.Items
                        .FirstOrDefault(item => colors.Contains(item.Color));
                    if (colorItem != null)
                        strokeLineTypeKey = colorItem.Key;
                }
            }

            // Serialization runs only after the shapes are generated.
            GenerateShapesFromBgImage(fabricPiecePattern, offsetPosition, shapeElementType, steppingHeights, strokeLineTypeKey);
            arx.SerializeData(fabricPiecePattern.ShapeDataViewModel);
        }

        /// <summary>
        /// Whether a shape line counts as a line of the outline: its main lines, not the sub lines
        /// of their steppings.
        /// </summary>
        private static bool IsCountedShapeLine(ITableItemShapeLineViewModel shapeLine)
        {
            return shapeLine.IsMainLine;
        }
        
        /// <summary>
        /// Makes one new grading point per stepping height, each with the next free main key and
        /// the piece's key, and pairs it with that entry's position and height. When
        /// shapeElementType is not the enum default the first entry is skipped, so the result has
        /// one item fewer than steppingHeights; an empty list gives an empty result.
        /// </summary>
        private List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> GetGradingPoints(ITableItemFabricPieceViewModel fabricPieceViewModel,
           List<Tuple<Position<double>, SteppingHeight>> steppingHeights, ShapeElementType shapeElementType)
        {
            var gradingPoints = new List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>>();

            for (var rowIndex = 0; rowIndex < steppingHeights.Count; rowIndex++)
            {
                if (rowIndex == 0 && shapeElementType != default(ShapeElementType)) continue;

                var gradingPoint = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData
                    .TableGradingPoint.CreateItem();
                // Each point is added to the table right after getting its key, before the next
                // iteration asks for another free key.
                gradingPoint.Key = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData
                    .TableGradingPoint.GetNextFreeMainKey();
                gradingPoint.FabricPieceKey = fabricPieceViewModel.Key;
                var isCreated = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData
                    .TableGradingPoint.Add(gradingPoint);
                gradingPoints.Add(Tuple.Create(gradingPoint, steppingHeights[rowIndex].Item1, steppingHeights[rowIndex].Item2));

            }

            return gradingPoints;
        }

        /// <summary>
        /// Cell (x, y) takes image pixel (x - 1, y - 1), and the first loop never writes the outer
        /// ring of cells. The first fill turns selected-colour cells connected to the seed into
        /// backgroundValue; every other cell is then reset, the second fill floods from cell (1, 1)
        /// to exteriorValue, and every cell that fill did not reach becomes backgroundValue.
        /// </summary>
        private byte[] GetMask(int imgWidth, int imgHeight, WriteableBitmap bgImage, List<Color> colors, Position<int> seedPoint, byte backgroundValue)
        {
            var mask = new byte[imgWidth * imgHeight];
            var foregroundValue = (byte)CUJ.J(70164);
            var exteriorValue = (byte)CUJ.J(70168);

            // Colours are tested with List.Contains, so each cell costs a scan of the sampled
            // colours.
            for (var y = 1; y < imgHeight - 1; y += CUJ.J(70196))
                for (var x = 1; x < imgWidth - 1; x += CUJ.J(70188))
                    if (colors.Contains(bgImage.GetPixel(x - 1, y - 1)))
                        mask[y * imgWidth + x] = foregroundValue;

            // The seed shifts by one to match the mask's one-cell offset; the returned count of
            // filled cells is kept only in a local.
            var background = FillARegion(seedPoint.X + 1, seedPoint.Y + 1, foregroundValue, backgroundValue, mask, imgWidth, imgHeight);

            for (var i = 0; i < mask.Length; i++)
                if (mask[i] != backgroundValue)
                    mask[i] = (byte)CUJ.J(70216);

            var foreground = FillARegion(1, 1, (byte)CUJ.J(70232), exteriorValue, mask, imgWidth, imgHeight);

            for (var i = 0; i < mask.Length; i++)
                if (mask[i] != exteriorValue)
                {
                    mask[i] = backgroundValue;
                }
            return mask;
        }

        /// <summary>
        /// Scores sampled pixels and returns the top colour only when it holds at least half of all
        /// votes, else null. On rows other than the first and last, the jump after the first pixel
        /// plus the loop increment moves x past the row end, so only column 0 is scored there.
        /// </summary>
        private Color? GetMainColor(WriteableBitmap bgImage)
        {
            var colorScore = new Dictionary<Color, int>();
            var prev = Color.FromArgb(255, 123, 123, 123);
            for (var y = 0; y < bgImage.PixelHeight; y++)
            {
                for (var x = 0; x < bgImage.PixelWidth; x++)
                {
                    var color = bgImage.GetPixel(x, y);

                    // A pixel equal to the fixed grey in prev ends the scan at once and that grey
                    // is returned; prev is never reassigned.
                    if (color == prev) return prev;

                    var score = colorScore.ContainsKey(color) ? colorScore[color] + 1 : 1;
                    colorScore[color] = score;

                    if (y == 0 || y == bgImage.PixelHeight - 1) continue;
                    x += bgImage.PixelWidth - 1;
                }
            }
            // The first dictionary entry seeds the maximum and only a strictly higher score
            // replaces it, so ties keep the earlier entry; an image with no pixels leaves the
            // dictionary empty and First throws.
            var mostFreqColor = colorScore.First().Key;
            var mostFreqScore = colorScore[mostFreqColor];
            foreach (var pair in colorScore)
            {
                if (pair.Value <= mostFreqScore) continue;
                mostFreqScore = pair.Value;
                mostFreqColor = pair.Key;
            }

            var totalScore = colorScore.Values.Sum();
            // Integer percent: a top score of 3 out of 7 gives 300 / 7 = 42, below 50, so null is
            // returned.
            if ((mostFreqScore * 100 / totalScore) < 50) return null;
            return mostFreqColor;
        }

        /// <summary>
        /// Four-way flood fill with an explicit stack, so the fill depth does not grow the call
        /// stack. Every cell equal to oldColor and connected to (x, y) becomes newColor, and the
        /// number of changed cells is returned. oldColor must differ from newColor; otherwise
        /// filled cells still match and would be pushed again without end.
        /// </summary>
        private int FillARegion(int x, int y, byte oldColor, byte newColor, byte[] sourceBitmap, int imgWidth, int imgHeight)
        {
            const int edgeFlowIterationIncrement = 1;

            var counter = 0;
            var processingStack = new Stack<Tuple<int, int>>();
            processingStack.Push(new Tuple<int, int>(x, y));
            while (processingStack.Count > 0)
            {
                var item = processingStack.Pop();
                // Neighbours are pushed without bounds checks; out-of-range ones are read through
                // GetPixelColor, which gives a fixed CUJ.J value for them instead of indexing the
                // array.
                if (GetPixelColor(item.Item1, item.Item2, sourceBitmap, imgWidth, imgHeight) == oldColor)
                {
                    var xPosition = item.Item1;
                    var yPosition = item.Item2;
                    sourceBitmap[yPosition * imgWidth + xPosition] = newColor;
                    processingStack.Push(new Tuple<int, int>(xPosition, yPosition + edgeFlowIterationIncrement));
                    processingStack.Push(new Tuple<int, int>(xPosition, yPosition - edgeFlowIterationIncrement));
                    processingStack.Push(new Tuple<int, int>(xPosition + edgeFlowIterationIncrement, yPosition));
                    processingStack.Push(new Tuple<int, int>(xPosition - edgeFlowIterationIncrement, yPosition));
                    counter += edgeFlowIterationIncrement;
                }
            }
            return counter;
        }

        /// <summary>
        /// In-range coordinates return the byte at row-major index y * width + x.
        /// </summary>
        private static int GetPixelColor(int x, int y, byte[] bmp, int width, int height)
        {
            const int lowerFrams = 0;
            if (x < lowerFrams || x >= width || y < lowerFrams || y >= height)
                return CUJ.J(70340);
            return bmp[y * width + x];
        }

        /// <summary>
        /// Follows the region's border cell by cell and records the direction code held at every
        /// step, including turns in place. For an outline the trace runs from the start to a
        /// separately found stop cell; otherwise it closes back at its own start. isFinished is set
        /// before each step, so the step that meets the end condition is still recorded.
        /// </summary>
        private static List<CompassDirection> TraceBorder(byte[] mask, int maskWidth, byte regionValue, out Position<int> startPixel,
            out Position<int> stopPixel, bool isOutline = false)
        {
            startPixel = SearchFirstTransitionPoint(regionValue, mask, maskWidth, isOutline);
            // Passing startPixel.X picks the int overload, which searches in increasing row order
            // and prefers the start's column.
            stopPixel = isOutline ? SearchFirstTransitionPoint(regionValue, mask, maskWidth, startPixel.X) : startPixel;

            var centerPixel = startPixel;
            var code = isOutline ? (CompassDirection)CUJ.J(70348) : (CompassDirection)CUJ.J(70344);
            var result = new List<CompassDirection>();
            bool isFinished;
            do
            {
                if (isOutline)
                    isFinished = centerPixel.Equals(stopPixel) ? (byte)code == CUJ.J(70352) : (byte)CUJ.J(70356) != 0;
                else
                    isFinished = centerPixel.Equals(startPixel) ? (byte)code == CUJ.J(70360) : (byte)CUJ.J(70364) != 0;

                result.Add(code);
                // The mask is read one cell around the current cell without bounds checks, so the
                // traced region must not touch the mask's outer edge.
                centerPixel = TraceNewStartingPosition(centerPixel, ref code, mask, maskWidth, regionValue);
            } while (!isFinished);

            return result;
        }

        /// <summary>
        /// Traces a second chain from the outline's start to its stop with the mirrored stepper. If
        /// the cell CUJ.J(70368) columns right of the start is in the region, tracing begins there
        /// with one heading, else at the start with another. The loop ends only when the current
        /// cell equals stopPixel, which the trace must reach.
        /// </summary>
        private static List<CompassDirection> FindContour(byte[] mask, int maskWidth, byte regionValue, Position<int> startPixel,
            Position<int> stopPixel)
        {
            CompassDirection code;
            if (mask[startPixel.Y * maskWidth + startPixel.X + CUJ.J(70368)] == regionValue)
            {
                code = (CompassDirection)CUJ.J(70372);
                startPixel = new Position<int>(startPixel.X + CUJ.J(70376), startPixel.Y);
            }
            else
            {
                code = (CompassDirection)CUJ.J(70380);
            }

            var centerpixel = startPixel;
            var result = new List<CompassDirection>();
            do
            {
                result.Add(code);
                centerpixel = TraceNewStartingPositionNorth(centerpixel, ref code, mask, maskWidth, regionValue);
            } while (centerpixel != stopPixel);

            return result;
        }

        /// <summary>
        /// Scans rows from the highest index down, and in each row columns left to right, for the
        /// first cell equal to background. With isOutline false that cell is returned as is;
        /// otherwise the result is the middle of the run of matching cells starting there: a run
        /// from column 10 to 15 gives (10 + 15) / 2 = 12. A mask with no matching cell gives
        /// (int.MaxValue, int.MaxValue).
        /// </summary>
        private static Position<int> SearchFirstTransitionPoint(int background, byte[] mask, int imgWidth, bool isOutline = true)
        {
            var imgHeight = mask.Length / imgWidth;
            var topPixelIndex = imgHeight - 1;
            var firstTransitionPoint = new Position<int>(int.MaxValue, int.MaxValue);
            var isFoundTransitionPoint = false;

            for (var rowLine = topPixelIndex; rowLine >= 0; rowLine--)
            {
                for (var columnIndex = 0; columnIndex < imgWidth; columnIndex++)
                {
                    if (mask[rowLine * imgWidth + columnIndex] != background) continue;
                    if (!isOutline)
                        return new Position<int>(columnIndex, rowLine);
                    firstTransitionPoint = new Position<int>(columnIndex, rowLine);
                    isFoundTransitionPoint = true;
                    break;
                }
                if (isFoundTransitionPoint)
                    break;
            }

            if (!isFoundTransitionPoint)
            {
                return new Position<int>(int.MaxValue, int.MaxValue);
            }

            var rightEdgeIndex = firstTransitionPoint.X;
            for (var columnIndex = firstTransitionPoint.X + 1; columnIndex < imgWidth; columnIndex++)
            {
                if (mask[firstTransitionPoint.Y * imgWidth + columnIndex] != background) break;
                rightEdgeIndex = columnIndex;
            }
            return new Position<int>((firstTransitionPoint.X + rightEdgeIndex) / 2, firstTransitionPoint.Y);
        }

        /// <summary>
        /// Scans rows in increasing order for the first matching cell, then finds the rightmost
        /// matching cell in that row. If fabricPieceCenter lies between them, the first matching
        /// cell in that column from that row onward is returned; otherwise the result is the
        /// midpoint of the run starting at the first cell, as in the other overload.
        /// </summary>
        private static Position<int> SearchFirstTransitionPoint(int background, byte[] mask, int imgWidth, int fabricPieceCenter)
        {
            var imgHeight = mask.Length / imgWidth;
            var firstTransitionPoint = new Position<int>(int.MaxValue, int.MaxValue);
            var isTransitionPointFound = false;

            for (var rowIndex = 0; rowIndex < imgHeight; rowIndex++)
            {
                for (var columnIndex = 0; columnIndex < imgWidth; columnIndex++)
                {
                    if (mask[rowIndex * imgWidth + columnIndex] != background) continue;
                    firstTransitionPoint = new Position<int>(columnIndex, rowIndex);
                    isTransitionPointFound = true;
                    break;
                }
                if (isTransitionPointFound)
                    break;
            }

            if (!isTransitionPointFound)
                return new Position<int>(int.MaxValue, int.MaxValue);

            var rightEdgeIndex = firstTransitionPoint.X;

            for (var columnIndex = imgWidth - 1; columnIndex >= firstTransitionPoint.X; columnIndex--)
            {
                if (mask[firstTransitionPoint.Y * imgWidth + columnIndex] != background) continue;
                rightEdgeIndex = columnIndex;
                break;
            }

            if (fabricPieceCenter >= firstTransitionPoint.X && fabricPieceCenter <= rightEdgeIndex)
            {
                // The column scan may go past the first cell's row; if the column holds no
                // matching cell, the method falls through to the midpoint.
                for (var rowLine = firstTransitionPoint.Y; rowLine < mask.Length / imgWidth; rowLine++)
                {
                    if (mask[rowLine * imgWidth + fabricPieceCenter] == background)
                    {
                        return new Position<int>(fabricPieceCenter, rowLine);
                    }
                }
            }

            rightEdgeIndex = firstTransitionPoint.X;
            for (var columnIndex = firstTransitionPoint.X + 1; columnIndex < imgWidth; columnIndex++)
            {
                if (mask[firstTransitionPoint.Y * imgWidth + columnIndex] != background) break;
                rightEdgeIndex = columnIndex;
            }
            return new Position<int>((firstTransitionPoint.X + rightEdgeIndex) / 2, firstTransitionPoint.Y);
        }

        /// <summary>
        /// One step of the border follower for the given heading. The offsets table gives two
        /// neighbours per heading, checked in order: if the first is in the region the tracer moves
        /// there and turns to code - 1; if only the second is, it moves there keeping its heading;
        /// if neither, it stays and turns to code + 1. The byte cast makes the turn wrap: from
        /// value 0, (byte)(0 - 1) is 255 and 255 % 4 is 3.
        /// </summary>
        private static Position<int> TraceNewStartingPosition(Position<int> startPixel, ref CompassDirection code, byte[] bitmap, int bitmapWidth, byte regionValue)
        {
            var offsets = new Dictionary<CompassDirection, Tuple<int, int, int, int>>
            {
                { CompassDirection.East, Tuple.Create(1, 1, 1, -1) },
                { CompassDirection.North, Tuple.Create(1, -1, -1, -1) },
                { CompassDirection.West, Tuple.Create(-1, -1, -1, 1) },
                { CompassDirection.South, Tuple.Create(-1, 1, 1, 1) }
            };

            var offset = offsets[code];
            var x = startPixel.X + offset.Item1;
            var y = startPixel.Y + offset.Item2;
            if (bitmap[y * bitmapWidth + x] == regionValue)
            {
                code = (CompassDirection)((byte)((byte)code - 1) % 4);
                return new Position<int>(x, y);
            }

            x = startPixel.X + offset.Item3;
            y = startPixel.Y + offset.Item4;
            if (bitmap[y * bitmapWidth + x] == regionValue)
            {
                return new Position<int>(x, y);
            }

            code = (CompassDirection)((byte)((byte)code + 1) % 4);
            return startPixel;
        }

        /// <summary>
        /// Same step with mirrored offsets and reversed turns: moving to the first neighbour turns
        /// to code + 1 and staying turns to code - 1, so it turns the opposite way to
        /// TraceNewStartingPosition at each step.
        /// </summary>
        private static Position<int> TraceNewStartingPositionNorth(Position<int> startPixel, ref CompassDirection code, byte[] bitmap, int bitmapWidth, byte regionValue)
        {
            var offsets = new Dictionary<CompassDirection, Tuple<int, int, int, int>>
            {
                { CompassDirection.East, Tuple.Create(-1, 1, 1, 1) },
                { CompassDirection.North, Tuple.Create(1, 1, 1, -1) },
                { CompassDirection.West, Tuple.Create(1, -1, -1, -1) },
                { CompassDirection.South, Tuple.Create(-1, -1, -1, 1) }
            };

            var offset = offsets[code];
            var x = startPixel.X + offset.Item1;
            var y = startPixel.Y + offset.Item2;
            if (bitmap[y * bitmapWidth + x] == regionValue)
            {
                code = (CompassDirection)((byte)((byte)code + 1) % 4);
                return new Position<int>(x, y);
            }

            x = startPixel.X + offset.Item3;
            y = startPixel.Y + offset.Item4;
            if (bitmap[y * bitmapWidth + x] == regionValue)
            {
                return new Position<int>(x, y);
            }

            code = (CompassDirection)((byte)((byte)code - 1) % 4);
            return startPixel;
        }
    }
}
