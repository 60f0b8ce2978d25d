/*
 * Creates fabric pieces and their outlines from two sources: point lists imported from a drawing
 * file, and a background image traced into a contour. Both creation paths pick a unique
 * description, add a fabric piece and one grading point to the grading tables, and pass left and
 * right end points tagged with a SteppingHeight to WH. They then refresh the piece's properties
 * and every single shape line. The image path first builds a pixel mask with the byte-array J,
 * traces the top and bottom borders, and simplifies them. It then marks each kept point by how the
 * dense outline changes height before it. WH creates the shape parts, turns end points into
 * grading points, sets one base polygon on every shape and, when mirroring, pairs points lying
 * symmetric across X = 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

using A;
namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        /// <summary>
        /// Returns the new piece's view model, or null when no view model carrying the chosen
        /// description is found after the piece is added.
        /// </summary>
        public ITableItemFabricPieceViewModel CreateDxfImportFabricPiece(IShapeDataViewModel shapeCollectionViewModel,
                    string name, bool mirror,
                    List<Position<double>> leftEndPoints,
                    List<Position<double>> rightEndPoints,
                    int quantity)
        {

            // Each imported point is rebuilt as a new position from its X and Y and tagged End.
            // The traced path below can also tag First or First | End.
            List<Tuple<Position<double>, SteppingHeight>> leftEndPointTuples = new List<Tuple<Position<double>, SteppingHeight>>();
            List<Tuple<Position<double>, SteppingHeight>> rightEndPointTuples = new List<Tuple<Position<double>, SteppingHeight>>();

            foreach (Position<double> endPoint in leftEndPoints)
            {
                leftEndPointTuples.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(endPoint.X, endPoint.Y), SteppingHeight.End));
            }

            foreach (Position<double> endPoint in rightEndPoints)
            {
                rightEndPointTuples.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(endPoint.X, endPoint.Y), SteppingHeight.End));
            }

            // The mode stays CalculationAndRasterize through the table additions, WH and the
            // neighbour update, and is set to None only just before the property updates.
            this.arx.IgnoreMode = Ignore.CalculationAndRasterize;
            ITableRefFabricPiece itableRefFabricPiece = shapeCollectionViewModel.GradingDataViewModel.GradingData.TableFabricPiece;
            var newFabricPiece = itableRefFabricPiece.CreateItem();

            newFabricPiece.Key = itableRefFabricPiece.GetNextFreeMainKey();
            var stringBuilder = new System.Text.StringBuilder(string.Empty);
            System.Text.StringBuilder stringBuilder1 = stringBuilder.Append(name);
            string suffix = string.Empty;
            // Finds a free description. While the name plus the current suffix is already used,
            // the next suffix " #i" is tried. With "Sleeve" and "Sleeve #1" taken, i=1 tests
            // "Sleeve" and sets " #1", i=2 tests "Sleeve #1" and sets " #2", and i=3 finds "Sleeve
            // #2" free and appends it. If the loop runs out, the builder keeps the bare name.
            for (ushort i = 1; i < 60000; ++i)
            {
                if (itableRefFabricPiece.Any((ITableItemRefFabricPiece a) => a.Description == stringBuilder.ToString() + suffix.ToString()))
                {
                    suffix = $" #{i}";
                }
                else
                {
                    System.Text.StringBuilder stringBuilder2 = stringBuilder.Append(suffix);
                    break;
                }
            }

            newFabricPiece.Description = stringBuilder.ToString();
            newFabricPiece.ShapeKind = SingleShapeKind.FabricPiece;
            // File name base and piece type are read from translation entries at creation time and
            // stored as plain strings.
            newFabricPiece.PatternFileNameBaseString = Lanvemex.Translation.TranslationManager.Translation["UiDxfFileName"].ToString();
            newFabricPiece.FabricPieceType = Lanvemex.Translation.TranslationManager.Translation["UiObDescription"].ToString();
            newFabricPiece.CountOfPiecesToKnit = (ushort)quantity;
            // The new piece takes the fabric group of the garment's general info.
            newFabricPiece.FabricGroupId = shapeCollectionViewModel.ShapeData.Garment.GeneralInfo.FabricGroupId;
            // Only a piece with an empty union key or id gets the translated default user id.
            var unionKeyOrId = newFabricPiece.UnionKeyOrId;
            if (unionKeyOrId.IsEmpty)
            {
                newFabricPiece.FabricPieceUserId = Lanvemex.Translation.TranslationManager.Translation["UiFabricPieceName"].ToString();
            }

            itableRefFabricPiece.Add(newFabricPiece);
            // The view model is found again through the description built above, which the suffix
            // loop made unique among the table's items. A missing match ends the call with null.
            var fabricPieceViewModel = shapeCollectionViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Where(aa => aa.Description == stringBuilder.ToString()).FirstOrDefault();
            if (fabricPieceViewModel == null)
            {
                return null;
            }

            var gradingPointTable = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            var newGradingPoint = gradingPointTable.CreateItem();
            // The grading point key is 5 minus the piece key, cast to ushort. For example, piece
            // key 2 gives grading point key 3.
            newGradingPoint.Key = new Key16((ushort)(5 - fabricPieceViewModel.Key.Key));
            newGradingPoint.FabricPieceKey = fabricPieceViewModel.Key;
            newGradingPoint.Replaced = false;
            newGradingPoint.RefOriginGp = Guid.Empty;

            bool gradingPointAdded = gradingPointTable.Add(newGradingPoint);

            // WH builds shapes and the polygon only after the piece and its first grading point
            // are in their tables.
            this.WH(fabricPieceViewModel, leftEndPointTuples, rightEndPointTuples, mirror);

            // Neighbour-dependent grading values are recomputed for all relation kinds once the
            // polygon exists.
            this.UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.All);

            this.arx.IgnoreMode = Ignore.None;

            this.UpdateFabricPieceProperty(fabricPieceViewModel, TableItemRefFabricPieceProperties.Description);
            this.UpdateFabricPieceProperty(fabricPieceViewModel, TableItemRefFabricPieceProperties.ShapeKind);
            this.UpdateFabricPieceProperty(fabricPieceViewModel, TableItemRefFabricPieceProperties.StitchDensityPatternKey);

            // Each single shape's line is refreshed last, after the property updates, with all
            // three flags set.
            foreach (var singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                this.arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
            }
            return fabricPieceViewModel;
        }

        /// <summary>
        /// Adds one open shape element to an existing piece. The list's last point serves as the
        /// start point and as the first tuple, so points P, Q, R give the sequence R, P, Q, R, all
        /// tagged Open.
        /// </summary>
        public void CreateDxfImportShapeElement(ITableItemFabricPieceViewModel fabricPieceViewModel, List<Position<double>> endPointList)
        {
            // For an empty list, endPoint is the default Position<double> and the tuple list holds
            // only that one entry.
            Position<double> endPoint = endPointList.LastOrDefault();
            var newSteppingHeightTuple = new List<Tuple<Position<double>, SteppingHeight>>();
            newSteppingHeightTuple.Add(new Tuple<Position<double>, SteppingHeight>(endPoint, SteppingHeight.Open));

            List<Tuple<Position<double>, SteppingHeight>> tupleList = newSteppingHeightTuple;

            foreach (Position<double> point in endPointList)
            {
                tupleList.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(point.X, point.Y), SteppingHeight.Open));
            }

            // The current mode is saved in newBaseCurve and restored afterwards instead of being
            // forced to None, so a caller already in another mode keeps it.
            Ignore newBaseCurve = this.arx.IgnoreMode;
            this.arx.IgnoreMode = Ignore.CalculationAndRasterize;
            // The shapes are generated from the start point with ShapeElementType.First and an
            // empty Key16. The shape data is serialized before the saved mode is restored.
            this.GenerateShapesFromBgImage(fabricPieceViewModel, endPoint, ShapeElementType.First, tupleList, new Key16());
            this.arx.SerializeData(fabricPieceViewModel.ShapeDataViewModel);
            this.arx.IgnoreMode = newBaseCurve;

            foreach (var singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                this.arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
            }
        }

        /// <summary>
        /// Creates three grading points for the piece, one for each loop index 1 to 3. Each takes
        /// the table's next free main key at the moment it is created. They are returned in
        /// creation order, and each is put in the list whatever the table's Add returns.
        /// </summary>
        private List<ITableItemRefGradingPoint> J(ITableItemFabricPieceViewModel fabricPieceViewModel)
        {
            var newGradingPoints = new List<ITableItemRefGradingPoint>();
            for (int iteratorNumber = 1; iteratorNumber < 4; iteratorNumber++)
            {
                var gradingPoint = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.CreateItem();
                gradingPoint.Key = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
                gradingPoint.FabricPieceKey = fabricPieceViewModel.Key;
                bool added = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.Add(gradingPoint);
                newGradingPoints.Add(gradingPoint);
            }

            return newGradingPoints;
        }

        /// <summary>
        /// Traces the background image into a new piece without mirroring.
        /// </summary>
        public ITableItemFabricPieceViewModel CreateVectorizedFabricPiece(ITableItemBackgroundImageViewModel backgroundImageViewModel, IShapeDataViewModel shapeCollectionViewModel, string title)
        {
            return this.J(backgroundImageViewModel, shapeCollectionViewModel, title, false);
        }

        /// <summary>
        /// Same tracing as the plain variant, with mirroring on, so WH pairs symmetric end points.
        /// </summary>
        public ITableItemFabricPieceViewModel CreateVectorizedMirroredFabricPiece(ITableItemBackgroundImageViewModel backgroundImageViewModel, IShapeDataViewModel shapeCollectionViewModel, string title)
        {
            return this.J(backgroundImageViewModel, shapeCollectionViewModel, title, true);
        }

        /// <summary>
        /// Returns null when the pooled image is not a BitmapSource, when its Pbgra32 conversion
        /// yields null, or when no view model carries the new description.
        /// </summary>
        private ITableItemFabricPieceViewModel J(ITableItemBackgroundImageViewModel backgroundImageViewModel, IShapeDataViewModel shapeCollectionViewModel, string title, bool mirror)
        {
            // Both mirror points get their real values only near the end, after the piece is
            // built.
            Position<double> mirroredTargetPoint = new Position<double>();

            Position<double> mirroredRefPoint = new Position<double>();

            if (!(shapeCollectionViewModel.ShapeData.ImagePool.GetImage(backgroundImageViewModel.ImageKey) is BitmapSource originalBitmap))
            {
                return null;
            }

            // All pixel reads below use this converted bitmap, not the pooled original.
            var originalWriteableBitmap = BitmapFactory.ConvertToPbgra32Format(originalBitmap);

            if (originalWriteableBitmap == null)
            {
                return null;
            }

            // The colour from GetMainColor is the one left out of the mask. Per the mask J, a null
            // colour marks the whole image.
            var backgroundColor = this.GetMainColor(originalWriteableBitmap);

            // The mask is one cell larger on each axis so its first row and column stay empty. A
            // 200x100 image gives a 201x101 mask.
            int neededWidth = originalWriteableBitmap.PixelWidth + 1;
            int neededHeight = originalWriteableBitmap.PixelHeight + 1;
            // Region cells in the mask hold this value, 2, and background cells hold 0. The same
            // value is handed to TraceBorder and FindContour.
            byte splittedBitRatio = 2;

            byte[] pixelData = this.J(neededWidth, neededHeight, originalWriteableBitmap, backgroundColor, ref splittedBitRatio);

            // TraceBorder yields the top border and two reference points, which FindContour takes
            // as input for the bottom border, so these two calls must run in this order.
            var topPoints = TraceBorder(pixelData, neededWidth, splittedBitRatio, out Position<int> leftRefPoint, out Position<int> rightRefPoint);
            var bottomPoints = FindContour(pixelData, neededWidth, splittedBitRatio, leftRefPoint, rightRefPoint);

            // Both direction sequences are turned into dense point lists from the origin. These
            // dense lists are the ones the stepping-height walks below go through.
            var topPointsOnMidDistance = this.BuildPolylineFromDirections(topPoints, new Point());
            var bottomPointsOnMidDistance = this.BuildPolylineFromDirections(bottomPoints, new Point());

            var topPointsOnNullDistance = this.SimplifyPolyline(topPointsOnMidDistance, 0d);
            var bottomPointsOnNullDistance = this.SimplifyPolyline(bottomPointsOnMidDistance, 0d);

            // The tolerance then rises through 0, 1, 2 and on up to 299. Each round first checks
            // the previous result and stops once top and bottom together hold fewer than two
            // points. Otherwise both dense lists are simplified again, from the dense originals,
            // with the new tolerance.
            for (int i = 0; i < 300; i++)
            {
                if ((topPointsOnNullDistance.Count + bottomPointsOnNullDistance.Count < 2))
                {
                    break;
                }
                topPointsOnNullDistance = this.SimplifyPolyline(topPointsOnMidDistance, i);
                bottomPointsOnNullDistance = this.SimplifyPolyline(bottomPointsOnMidDistance, i);
            }

            // Left stepping heights come from the top border. The dense list is walked while
            // lastXPos indexes the next kept point to reach, and each kept point is emitted with a
            // SteppingHeight chosen by heightState.
            var leftSteppingHeights = new List<Tuple<Position<double>, SteppingHeight>>();

            int heightState = 0;
            int lastXPos = 0;
            // lastHeightPoint is always the kept point being approached, so dense points are
            // compared with its Y, not with the previous kept point's Y.
            Point lastHeightPoint = topPointsOnNullDistance.ElementAtOrDefault(0);

            for (int i = 0; i < topPointsOnMidDistance.Count; i++)
            {
                Point actualHeight = topPointsOnMidDistance.ElementAt(i);

                // A dense point equal to the next kept point closes a segment. Point equality
                // compares X and Y exactly.
                if (actualHeight == topPointsOnNullDistance.ElementAt(lastXPos))
                {
                    // State 0 (no Y change seen) gives End, state 2 gives First, and states 1, 3
                    // and 4 give First | End.
                    switch (heightState)
                    {
                        case 0:
                            leftSteppingHeights.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(actualHeight.X, actualHeight.Y), SteppingHeight.End));
                            break;
                        case 2:
                            leftSteppingHeights.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(actualHeight.X, actualHeight.Y), SteppingHeight.First));
                            break;
                        default:
                            leftSteppingHeights.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(actualHeight.X, actualHeight.Y), SteppingHeight.First | SteppingHeight.End));
                            break;
                    }

                    // The state resets for each segment. The walk stops once every kept point has
                    // been emitted, even if dense points remain.
                    heightState = 0;
                    lastXPos += 1;

                    if (lastXPos == topPointsOnNullDistance.Count)
                    {
                        break;
                    }

                    lastHeightPoint = topPointsOnNullDistance.ElementAt(lastXPos);
                }
                else if (heightState != 4)
                {
                    // Only dense points at a Y other than the approached kept point move the
                    // state. An even Y moves 0 to 1 and 1 to 2; an odd Y moves 0 to 3 and 2 to 4;
                    // state 4 holds until the segment ends. Trace: Ys 4, 6, 7 before a kept point
                    // at Y 10 give states 1, 2, 4 and so First | End, while Ys 4, 6 alone give 2
                    // and so First.
                    if (actualHeight.Y != lastHeightPoint.Y)
                    {
                        // Y is truncated to int first, so 6.9 counts as even, and -3, whose
                        // remainder is -1, counts as odd.
                        if ((int)actualHeight.Y % 2 == 0)
                        {
                            if (heightState == 0)
                            {
                                heightState = 1;
                            }
                            else if (heightState == 1)
                            {
                                heightState = 2;
                            }
                        }
                        else
                        {
                            if (heightState == 0)
                            {
                                heightState = 3;
                            }
                            else if (heightState == 2)
                            {
                                heightState = 4;
                            }
                        }
                    }
                }
            }

            // The bottom border goes through the same state walk to give the right stepping
            // heights.
            var rightSteppingHeights = new List<Tuple<Position<double>, SteppingHeight>>();

            heightState = 0;
            lastXPos = 0;
            lastHeightPoint = bottomPointsOnNullDistance.ElementAtOrDefault(0);

            for (int i = 0; i < bottomPointsOnMidDistance.Count; i++)
            {
                Point actualHeight = bottomPointsOnMidDistance.ElementAt(i);

                if (actualHeight == bottomPointsOnNullDistance.ElementAt(lastXPos))
                {
                    switch (heightState)
                    {
                        case 0:
                            rightSteppingHeights.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(actualHeight.X, actualHeight.Y), SteppingHeight.End));
                            break;
                        case 2:
                            rightSteppingHeights.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(actualHeight.X, actualHeight.Y), SteppingHeight.First));
                            break;
                        default:
                            rightSteppingHeights.Add(new Tuple<Position<double>, SteppingHeight>(new Position<double>(actualHeight.X, actualHeight.Y), SteppingHeight.First | SteppingHeight.End));
                            break;
                    }

                    heightState = 0;
                    lastXPos += 1;

                    if (lastXPos == bottomPointsOnNullDistance.Count)
                    {
                        break;
                    }

                    lastHeightPoint = bottomPointsOnNullDistance.ElementAt(lastXPos);
                }
                else if (heightState != 4)
                {
                    if (actualHeight.Y != lastHeightPoint.Y)
                    {
                        if ((int)actualHeight.Y % 2 == 0)
                        {
                            if (heightState == 0)
                            {
                                heightState = 1;
                            }
                            else if (heightState == 1)
                            {
                                heightState = 2;
                            }
                        }
                        else
                        {
                            if (heightState == 0)
                            {
                                heightState = 3;
                            }
                            else if (heightState == 2)
                            {
                                heightState = 4;
                            }
                        }
                    }
                }
            }

            // The mode is switched only after tracing, for the table and shape edits that follow.
            this.arx.IgnoreMode = Ignore.CalculationAndRasterize;

            ITableRefFabricPiece itableRefFabricPiece = shapeCollectionViewModel.GradingDataViewModel.GradingData.TableFabricPiece;
            var newFabricPiece = itableRefFabricPiece.CreateItem();

            newFabricPiece.Key = itableRefFabricPiece.GetNextFreeMainKey();
            var stringBuilder = new System.Text.StringBuilder(string.Empty);
            var stringBuilder1 = stringBuilder.Append(title);
            string suffix = string.Empty;
            // Same unique-description search as in the drawing-file import, built on the title.
            for (ushort i = 1; i < 60000; ++i)
            {
                if (itableRefFabricPiece.Any((ITableItemRefFabricPiece a) => a.Description == stringBuilder.ToString() + suffix.ToString()))
                {
                    suffix = $" #{i}";
                }
                else
                {
                    var stringBuilder2 = stringBuilder.Append(suffix);
                    break;
                }
            }

            var stitchDensityHandler = shapeCollectionViewModel.GradingDataViewModel.TableStitchDensityViewModel;

            var stitchDensityTo = shapeCollectionViewModel.GradingDataViewModel.GradingData.Gauge.Density * 10;
            // Looks for an existing density whose needles times 10 equal the requested stitch width.
            // For example, a width of 25 matches 2.5 needles.
            var stitchDensityHandlerVM = stitchDensityHandler.Items.Where(a => a.Needles * 10 == stitchDensityTo).FirstOrDefault();

            // Without a matching density, an existing item described "Default" is reused, and its
            // needles and rows are overwritten with the requested value.
            if (stitchDensityHandlerVM == null)
            {
                stitchDensityHandlerVM = stitchDensityHandler.Items.Where(a => a.Description == "Default").FirstOrDefault();
                if (stitchDensityHandlerVM != null)
                {
                    stitchDensityHandlerVM.Needles = stitchDensityTo;
                    stitchDensityHandlerVM.Rows = stitchDensityTo;
                    stitchDensityHandlerVM.DataItem.Comment = string.Format("{0}", DateTime.Now.GetType());
                }
            }

            // Only when no "Default" item exists either is a new one created. The view model
            // returned by AddItem is what the piece then refers to.
            if (stitchDensityHandlerVM == null)
            {
                var newStitchDensity = stitchDensityHandler.CreateItem();
                newStitchDensity.Description = "Default";
                newStitchDensity.Needles = stitchDensityTo;
                newStitchDensity.Rows = stitchDensityTo;
                newStitchDensity.Comment = string.Format("{0}", DateTime.Now.GetType());

                stitchDensityHandlerVM = stitchDensityHandler.AddItem(newStitchDensity);
            }

            newFabricPiece.Description = stringBuilder.ToString();
            newFabricPiece.ShapeKind = SingleShapeKind.Vectorized;
            // The pattern and start densities both point to the same density, so the new piece always
            // starts with one density for both.
            newFabricPiece.StitchDensityPatternKey = stitchDensityHandlerVM.Key;
            newFabricPiece.StitchDensityStartKey = stitchDensityHandlerVM.Key;
            // As in the drawing-file import, the piece takes the garment's fabric group, and an
            // empty union key or id gets the translated default user id.
            newFabricPiece.FabricGroupId = shapeCollectionViewModel.ShapeData.Garment.GeneralInfo.FabricGroupId;

            var unionKeyOrId = newFabricPiece.UnionKeyOrId;
            if (unionKeyOrId.IsEmpty)
            {
                newFabricPiece.FabricPieceUserId = Lanvemex.Translation.TranslationManager.Translation["UiFabricPieceName"].ToString();
            }

            itableRefFabricPiece.Add(newFabricPiece);
            var fabricPieceViewModel = shapeCollectionViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Where(aaa => aaa.Description == stringBuilder.ToString()).FirstOrDefault();
            if (fabricPieceViewModel == null)
            {
                return null;
            }

            // The first grading point is set up exactly as in the drawing-file import, with its
            // key 5 minus the piece key.
            var gradingPointTable = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            var newGradingPoint = gradingPointTable.CreateItem();
            newGradingPoint.Key = new Key16((ushort)(5 - fabricPieceViewModel.Key.Key));
            newGradingPoint.FabricPieceKey = fabricPieceViewModel.Key;
            newGradingPoint.Replaced = false;
            newGradingPoint.RefOriginGp = Guid.Empty;

            bool gradingPointAdded = gradingPointTable.Add(newGradingPoint);

            // The top border supplies the left side and the bottom border the right side of the
            // outline.
            this.WH(fabricPieceViewModel, leftSteppingHeights, rightSteppingHeights, mirror);

            this.UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.All);

            this.arx.IgnoreMode = Ignore.None;

            // Integer half width: 401 and 400 both give 200. For a 400x300 image at (100, 50) with
            // leftRefPoint (10, 120), the target offset is (190, -180) and the reference point is
            // (300, 350), half a width right of and one height below the image's position.
            int widthOfFabric = originalWriteableBitmap.PixelWidth / 2;

            mirroredTargetPoint = new Position<double>(widthOfFabric - leftRefPoint.X, leftRefPoint.Y - originalWriteableBitmap.PixelHeight);
            mirroredRefPoint = new Position<double>(backgroundImageViewModel.Position.X + widthOfFabric, backgroundImageViewModel.Position.Y + originalWriteableBitmap.PixelHeight);

            this.UpdateFabricPieceProperty(fabricPieceViewModel, TableItemRefFabricPieceProperties.Description);
            this.UpdateFabricPieceProperty(fabricPieceViewModel, TableItemRefFabricPieceProperties.ShapeKind);
            this.UpdateFabricPieceProperty(fabricPieceViewModel, TableItemRefFabricPieceProperties.StitchDensityPatternKey);

            // Every single shape gets the same grading view position. Only a shape whose size item
            // is the selected size links the background image to it through its key and the
            // offset.
            foreach (var singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                this.arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);

                singleShapeViewModel.SingleShapeMetaDataViewModel.GradingViewPosition = mirroredRefPoint;
                if (singleShapeViewModel.ShapeSizeItemViewModel == shapeCollectionViewModel.GradingDataViewModel.SelectedShapeSizeViewModel)
                {
                    backgroundImageViewModel.SingleShapeKey = singleShapeViewModel.SingleShapeMetaDataViewModel.Key;
                    backgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint = mirroredTargetPoint;
                }
            }

            return fabricPieceViewModel;
        }

        /// <summary>
        /// The traced image's mask, one cell wider and taller than the image (the image's pixel
        /// (x-1, y-1) in cell (x, y), so the first row and column stay free): every pixel of another
        /// colour than the background one is the region value; with no background colour the whole
        /// image is.
        /// </summary>
        private byte[] J(int width, int height, WriteableBitmap bitmap, System.Windows.Media.Color? backgroundColor, ref byte regionValue)
        {
            var mask = new byte[width * height];
            for (int y = 1; y < height; y++)
            {
                for (int x = 1; x < width; x++)
                {
                    if (bitmap.GetPixel(x - 1, y - 1) != backgroundColor)
                    {
                        // regionValue is only read here, so the caller's value 2 stays unchanged
                        // for the tracing calls.
                        mask[y * width + x] = regionValue;
                    }
                }
            }

            return mask;
        }

        /// <summary>
        /// A single point becomes a 5x5 detection rectangle with that point as its top-left corner.
        /// Both overloads end in GenerateBgImageFromColor.
        /// </summary>
        public void CreateVectorizedShapeElement(ITableItemBackgroundImageViewModel backGroundImage, ITableItemFabricPieceViewModel fabricPiece, Point targetPoint)
        {
            this.GenerateBgImageFromColor(backGroundImage, fabricPiece, new Rect(targetPoint, new Size(5, 5)));
        }

        public void CreateVectorizedShapeElement(ITableItemBackgroundImageViewModel backGroundImage, ITableItemFabricPieceViewModel fabricPiece, Rect detectArea)
        {
            this.GenerateBgImageFromColor(backGroundImage, fabricPiece, detectArea);
        }

        internal void WH(ITableItemFabricPieceViewModel fabricPieceViewModel, List<Tuple<Position<double>, SteppingHeight>> leftEndPoints, List<Tuple<Position<double>, SteppingHeight>> rightEndPoints, bool mirror)
        {
            var TableItemFabricPieceViewModel = fabricPieceViewModel;
            bool isMixedMirrored = false;
            Position<double> position = new Position<double>();
            // Shape parts are created first, with mixed mirroring off and the default position, so
            // that single shapes exist for the polygon and shape-line loops below.
            this.CreateShapeParts(TableItemFabricPieceViewModel, isMixedMirrored, position, false);
            // GetGradingPoints is called with ShapeElementType.First for the left list and Last
            // for the right. The tuples pair each grading point with its position and stepping
            // height.
            List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> leftEndPointTuples = this.GetGradingPoints(fabricPieceViewModel, leftEndPoints, ShapeElementType.First);
            List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> rightEndPointTuples = this.GetGradingPoints(fabricPieceViewModel, rightEndPoints, ShapeElementType.Last);

            var mirroredPairs = new List<KeyValuePair<Key16, Key16>>();

            if (mirror)
            {
                // For each left point, the first right point at its mirror image across X = 0 (X
                // negated, same Y, exact equality) is paired with it. Left (-40, 10) pairs with
                // right (40, 10), while (40.0001, 10) does not match. position is reused here as
                // scratch.
                for (int i = 0; i < leftEndPointTuples.Count; i++)
                {
                    var mirroredLeftPosition = new Position<double>(-leftEndPointTuples[i].Item2.X, leftEndPointTuples[i].Item2.Y);
                    for (int j = 0; j < rightEndPointTuples.Count; j++)
                    {
                        position = rightEndPointTuples[j].Item2;
                        if (position.X == mirroredLeftPosition.X)
                        {
                            position = rightEndPointTuples[j].Item2;
                            if (position.Y == mirroredLeftPosition.Y)
                            {
                                mirroredPairs.Add(new KeyValuePair<Key16, Key16>(leftEndPointTuples[i].Item1.Key, rightEndPointTuples[j].Item1.Key));
                                break;
                            }
                        }
                    }
                }
            }

            int newBatchNumber = 1;
            foreach (var singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                // Each single shape gets one base polygon: the left points in order, then the
                // right points reversed. Left A, B, C and right D, E give A, B, C, E, D.
                this.arx.ShapeRepository.SetPolyShape(singleShapeViewModel, ShapeElementType.Base, fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint, leftEndPointTuples.Concat(Enumerable.Reverse(rightEndPointTuples)).ToList(), new Position<double>(), new Key16());
            }

            if (mirror)
            {
                // Mirroring runs after the polygon is set. Both points of a pair are looked up
                // among the piece's grading points by key, and pairs with either point missing are
                // skipped. MirrorTo is called with the right point first and the left point
                // second.
                foreach (var mirroredPair in mirroredPairs)
                {
                    var aa = mirroredPair;
                    ITableItemGradingPointViewModel pointMirroredFrom = fabricPieceViewModel.GetGradingPoints().FirstOrDefault(aaa => aaa.DataItem.Key == aa.Key);
                    ITableItemGradingPointViewModel pointMirrored = fabricPieceViewModel.GetGradingPoints().FirstOrDefault(aa1 => aa1.DataItem.Key == aa.Value);
                    if (pointMirroredFrom != null && pointMirrored != null)
                    {
                        bool g = this.arx.GradingPointBusiness.MirrorTo(pointMirrored, pointMirroredFrom);
                    }
                }
            }

            // Shape lines are refreshed once more after the polygon and any mirroring changes.
            foreach (var singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                this.arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
            }
        }
    }
}
