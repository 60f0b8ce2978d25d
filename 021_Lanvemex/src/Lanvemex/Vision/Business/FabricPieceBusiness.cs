/*
 * Applies edits to a shape element across every size of its fabric piece: duplicating it with its
 * grading points, dimensionings and groupings, mirroring it, checking whether it can be mirrored,
 * removing, moving, retyping and copying its properties, plus creating a piece's single shapes.
 * Each size is a single shape holding its own copy of an element; copies are matched across sizes
 * by the key's Key value, or by list index when removing. Most edits loop over the piece's single
 * shapes and then have the application's shape element positioner recalculate positions in each.
 * Duplication builds a map from source grading point keys to new keys, which drives the copying of
 * dimensionings, mirror pairs, groupings and control dimensionings, and is returned to the caller.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex;
using Lanvemex.Vision;
using Lanvemex.Vision.Business;

namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        /// <inheritdoc />
        public Dictionary<Key16, Key16> DuplicateShapeElement(IShapeElementViewModel sourceShapeElement,
            Position<double> elementPosition,
            ITableItemFabricPieceViewModel targetFabricPiece = null)
        {
            // With no target given, the element is duplicated into its own fabric piece, so source
            // and target tables can be the same objects further down.
            if (targetFabricPiece == null)
            {
                targetFabricPiece = sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel;
            }

            Ignore oldIgnore = _application.IgnoreMode;
            _application.IgnoreMode = Ignore.PinIgnore | Ignore.GradingPointIgnore;
            // Fetched once, before the loop, so the copy gets the same number in every size.
            int nextNumberInTypeForShapeElement = _application.ShapeElementPositioner.GetNextNumberInTypeForShapeElement(targetFabricPiece, sourceShapeElement.ShapeElementType);
            // Maps each copied source grading point key to its new key. It is filled once, then
            // read by the dimensioning, mirror, grouping and control dimensioning steps and by the
            // positioner, and finally returned.
            var existingNewGpPairs = new Dictionary<Key16, Key16>();
            bool needsMirroredGradingPoints = true;
            foreach (var singleShapeItem in sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                // The source element's counterpart in this size, found by its key.
                var originalElement = singleShapeItem.ShapeElementViewModelCollection.FirstOrDefault(e => e.Key == sourceShapeElement.Key);
                if (originalElement == null)
                {
                    throw new Exception("Source Shape Element should not be null");
                }

                // The target single shape is matched to the source size by the same size item view
                // model. A target piece lacking one of the source's sizes stops the duplication
                // here.
                var newElement = targetFabricPiece.GetSingleShapeViewModels().FirstOrDefault(e => e.ShapeSizeItemViewModel == singleShapeItem.ShapeSizeItemViewModel);
                if(newElement == null)
                {
                    throw new Exception("Corresponding size should not be null");
                }

                if (needsMirroredGradingPoints)
                {
                    var originalTable = sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;
                    // Only lines of the passed element that are level and whose point is in no
                    // grouping (see GetPseType) get a new grading point. They are taken in
                    // SortIndex order, so new keys are handed out in that order.
                    var gradingPointTableLines = sourceShapeElement.TableItemShapeLineCollection.Where(x => GetPseType(x) == PointShapeElementType.LineAlongSingleShape)
                        .OrderBy(y => y.SortIndex);
                    foreach(var sourceShapeLine in gradingPointTableLines)
                    {
                        var gp = sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel.GetGradingPoints().FirstOrDefault(x => x.Key == sourceShapeLine.GradingPointKey);
                        if (gp != null)
                        {
                            // A point used by several lines is copied once. Later lines reuse the
                            // first copy's key.
                            if (!existingNewGpPairs.ContainsKey(gp.Key))
                            {
                                var newGradingPoint = originalTable.CreateItem();
                                newGradingPoint.Key = originalTable.DataTable.GetNextFreeMainKey();
                                newGradingPoint.FabricPieceKey = targetFabricPiece.Key;
                                originalTable.AddItem(newGradingPoint);
                                existingNewGpPairs.Add(gp.Key, newGradingPoint.Key);
                            }
                        }
                    }

                    // Snapshotted with ToList so that dimensionings added by AddDimensioning
                    // during the loop are not themselves visited.
                    var originalDimensionings = sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.ToList();

                    foreach(var originalDimensioning in originalDimensionings)
                    {
                        var reference = originalDimensioning.MeasurementOrFormulaBaseViewModel;
                        // A dimensioning is copied only when both its start and end points were
                        // copied. One with a single copied end is left out.
                        foreach(var item in originalDimensioning.ConcreteDimensioningCollection.Where(
                            x => existingNewGpPairs.ContainsKey(x.StartGradingPointKey) &&
                                 existingNewGpPairs.ContainsKey(x.EndGradingPointKey)).ToList())
                        {
                            var startKey = existingNewGpPairs[item.StartGradingPointKey];
                            var endKey = existingNewGpPairs[item.EndGradingPointKey];
                            var newStartGradingPoint = originalTable.Items.FirstOrDefault(x => x.Key == startKey);
                            var newEndGradingPoint = originalTable.Items.FirstOrDefault(x => x.Key == endKey);

                            // The copy keeps the measurement or formula reference, orientation,
                            // offset and factor of the source and joins the two new points.
                            var dimensioningParameter = new NewDimensioningParameter()
                            {
                                TableItemMeasurementOrFormulaViewModel = reference,
                                StartGradingPointViewModel = newStartGradingPoint,
                                EndGradingPointViewModel = newEndGradingPoint,
                                IsDimensioningHorizontal = originalDimensioning.IsHorizontal,
                                DimensioningOffsetInView = item.Offset,
                                DimensioningFactor = item.Factor
                            };
                            var newDimensioningViewModel = _application.MeasurementBusiness.AddDimensioning(dimensioningParameter);
                            // A null result from AddDimensioning means nothing was added, so no
                            // size corrections are carried over.
                            if (newDimensioningViewModel != null)
                            {
                                foreach (var size in originalDimensioning.SizeSpecificDimensioningCollection)
                                {
                                    var shapeSize = size.ShapeSizeViewModel;
                                    // First throws if the new dimensioning has no entry for this
                                    // size.
                                    double existingValue = newDimensioningViewModel.SizeSpecificDimensioningCollection.First(x => x.ShapeSizeViewModel == shapeSize).CorrectionInCm;
                                    // Only differing corrections are written, so SetCorrectionInCm
                                    // is called only where a value actually changes.
                                    if (!existingValue.Equals(size.CorrectionInCm))
                                    {
                                        var newValue = size.CorrectionInCm;
                                        _application.MeasurementBusiness.SetCorrectionInCm(newDimensioningViewModel, shapeSize, newValue);
                                    }
                                }
                            }
                        }
                    }

                    // Copies whose source points were mirror partners become partners too. The
                    // search runs in the source piece, where the new points were stored.
                    this.MirrorShapePartApartFromShapeElements(sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel, existingNewGpPairs, true);

                    needsMirroredGradingPoints = false;
                }

                // Builds the duplicate element in this size from the source element and the key
                // map, numbered and placed at the given position.
                _application.ShapeElementPositioner.MirrorShapeElementFromSameGradingPoints(originalElement, newElement, nextNumberInTypeForShapeElement, existingNewGpPairs, elementPosition);
            }

            // Groupings are read from the source piece and written to the target piece's grouping
            // table.
            var gpGroup = sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel;
            var oldGPG = gpGroup.Items;
            var groupedTable = targetFabricPiece.ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel;

            // ToList snapshots the groupings, because with the target equal to the source the loop
            // adds to the collection it walks.
            foreach (var item in oldGPG.ToList())
            {
                var newLocalGPs =
                    item.GradingPointCollection.Where(x => existingNewGpPairs.ContainsKey(x.Key)).ToList();
                // A grouping is recreated only when at least two of its points were copied.
                // Example: a grouping of points A, B, C where only A and B were copied gives a new
                // group of A' and B'. A grouping with one copied point gives none.
                if (newLocalGPs.Count > 1)
                {
                    ITableItemRefGradingPointGrouping newGroup = groupedTable.CreateItem();
                    newGroup.Key = groupedTable.DataTable.GetNextFreeMainKey();
                    List<Key16> gpKeys = new List<Key16>();

                    foreach(var gpp in newLocalGPs)
                    {
                        gpKeys.Add(existingNewGpPairs[gpp.Key]);
                    }
                    newGroup.GradingPointKeys = gpKeys.ToArray();

                    var newGroupFit = groupedTable.AddItem(newGroup);
                    // When only part of the original grouping was copied, as in the A, B, C
                    // example, the new group is made the selected grading point group.
                    if (item.GradingPointCollection.Count != newLocalGPs.Count)
                    {
                        var newParentGrouping = newGroupFit;
                        DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItems = new[] { newParentGrouping };
                    }
                }
            }

            // Restored before recalculation and control dimensioning, so those run under the
            // caller's ignore mode.
            _application.IgnoreMode = oldIgnore;

            // Every size of the target is recalculated, since every size received a copy.
            foreach (var singleShape in targetFabricPiece.GetSingleShapeViewModels())
            {
                _application.ShapeElementPositioner.RecalculatePositionsForFabricPartShapeElements(singleShape);
            }

            var dimGroup = sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel;

            // Snapshotted because setting control dimensionings can add to this table.
            foreach (var sourceControlDimensioning in dimGroup.Items.ToList())
            {
                var sourceGpGroup = sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;

                // Like ordinary dimensionings, a control dimensioning is copied only when both its
                // ends were copied, with the same orientation and offset, and within the source
                // piece.
                if (existingNewGpPairs.ContainsKey(sourceControlDimensioning.StartGradingPointKey))
                {
                    if (existingNewGpPairs.ContainsKey(sourceControlDimensioning.EndGradingPointKey))
                    {
                        var newStartGp = sourceGpGroup.Items.FirstOrDefault(x => x.Key == existingNewGpPairs[sourceControlDimensioning.StartGradingPointKey]);
                        var newEndGp = sourceGpGroup.Items.FirstOrDefault(x => x.Key == existingNewGpPairs[sourceControlDimensioning.EndGradingPointKey]);
                        var controlDimensioning = SetControlDimensioning(sourceShapeElement.SingleShapeViewModel.FabricPieceViewModel, newStartGp, newEndGp, sourceControlDimensioning.IsHorizontal, sourceControlDimensioning.Offset);
                    }
                }
            }

            return existingNewGpPairs;
        }

        /// <summary>
        /// Refuses a mirror that the element's own lines would block. For the axis chosen by
        /// onHorizontalAxis, any line of the matching kind (level lines when true, upright lines
        /// when false) refuses it. Then every grouped point of each line that runs along the sizes
        /// must lie on this same element in this size.
        /// </summary>
        public bool CanMirrorShapeElement(IShapeElementViewModel shapeElementViewModel, bool onHorizontalAxis)
        {
            var alongLineShapeElements =
                shapeElementViewModel.TableItemShapeLineCollection.Where(x => GetPseType(x) ==
                          (onHorizontalAxis ? PointShapeElementType.LineAlongSingleShape : PointShapeElementType.LineAcrossSingleShape));
            // Any single line of the blocking kind is enough to refuse.
            if (alongLineShapeElements.Count() > 0)
            {
                return false;
            }

            var shapeSizeItemViewModel = shapeElementViewModel.SingleShapeViewModel.ShapeSizeItemViewModel;
            var sizeAlongLines = shapeElementViewModel.TableItemShapeLineCollection.Where(x =>
                GetPseType(x) == PointShapeElementType.LineAlongSize);
            foreach (var sizeAlongLineItem in sizeAlongLines)
            {
                // A line classed as running along the size always has a grouping at classification
                // time. The null check still guards the lookup.
                var grouping = GetGradingPointGrouping(sizeAlongLineItem.TableItemGradingPointViewModel);
                if (grouping != null)
                {
                    foreach (var grp in grouping.GradingPointCollection)
                    {
                        // Looks in the grouped point's own fabric piece, for the same size, for
                        // the line that uses that point. A piece without that size gives null
                        // through the ?. operator, and the mirror is refused.
                        var lineShapeElement = grp.FabricPieceViewModel.GetSingleShapeViewModel(shapeSizeItemViewModel)?.TableShapeLineViewModel.Items.FirstOrDefault(line => line.TableItemGradingPointViewModel == grp);
                        if (lineShapeElement == null)
                        {
                            return false;
                        }

                        // A grouped point used by a different element (keys compared by Key value)
                        // would be pulled apart by the mirror, so it is refused.
                        if (lineShapeElement.ShapeElementViewModel.Key.Key != shapeElementViewModel.Key.Key)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <inheritdoc />
        public void MirrorShapeElementVertical(IShapeElementViewModel shapeElementViewModel)
        {
            // True reflects the X coordinates about the anchor, keeping Y.
            MirrorShapeElement(shapeElementViewModel, true);
        }

        /// <inheritdoc />
        public void MirrorShapeElementHorizontal(IShapeElementViewModel shapeElementViewModel)
        {
            // False reflects the Y coordinates about the anchor, keeping X.
            MirrorShapeElement(shapeElementViewModel, false);
        }

        /// <inheritdoc />
        public void RemoveShapeElement(IShapeElementViewModel shapeElementViewModel)
        {
            // A locked element cannot be removed, and nothing is changed before the throw.
            if (shapeElementViewModel.IsLocked)
            {
                throw new InvalidOperationException(Lanvemex.Vision.Properties.Resources.ShapeElementHasToBeUnlocked);
            }

            // The element is identified in every size by its position in its own size's
            // collection. This relies on every size listing its elements in the same order.
            var sequenceOfRemove = shapeElementViewModel.SingleShapeViewModel.ShapeElementViewModelCollection.ToList()
                .IndexOf(shapeElementViewModel);

            // Collects, across all sizes, the keys of grading points removed with the element. The
            // set keeps each key once even when several sizes report it.
            var associatedGradingPoints = new HashSet<Key16>();
            foreach (var singleShape in shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                _application.ShapeElementPositioner.RemoveShapeElementFromSizePart(singleShape, sequenceOfRemove,
                    ref associatedGradingPoints);
            }

            // Findings are updated only when grading points were actually removed.
            if (associatedGradingPoints.Any())
            {
                _application.FindingBusiness.UpdateFindingAfterGradingPointsRemoved(
                    shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.Key, associatedGradingPoints);
            }

            // Recalculation runs only after the element is gone from every size.
            foreach (var singleShape in shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                _application.ShapeElementPositioner.RecalculatePositionsForFabricPartShapeElements(singleShape);
            }
        }

        /// <inheritdoc />
        public void MoveShapeElement(IShapeElementViewModel shapeElement, Point offset)
        {
            // Only the element's own size is moved and recalculated, unlike the all-sizes edits in
            // this class.
            _application.ShapeElementPositioner.MoveShapeElement(shapeElement, offset, true);
            _application.ShapeElementPositioner.RecalculatePositionsForFabricPartShapeElements(shapeElement.SingleShapeViewModel);
        }

        internal void MoveAllShapeElementsOfFabricPiece(ITableItemFabricPieceViewModel fabricPiece, Position<double> offset, ShapeElementType shapeElementType, bool isMirroring = false)
        {
            // Captured before any size is moved, so every size is compared against the same
            // original grading points.
            var tableItemRefGradingPoints = GetListOfGradingPointsBeforeMovement(fabricPiece);

            // One number for all sizes, taken before anything moves.
            int nextNumberInTypeForShapeElement = _application.ShapeElementPositioner.GetNextNumberInTypeForShapeElement(fabricPiece, shapeElementType);

            foreach (var singleShape in fabricPiece.GetSingleShapeViewModels())
            {
                _application.ShapeElementPositioner.MoveShapeElementsOfSingleShapeWhereGradingPointMovedTo(singleShape, shapeElementType, true, nextNumberInTypeForShapeElement, tableItemRefGradingPoints, offset, isMirroring);
                _application.ShapeElementPositioner.RecalculatePositionsForFabricPartShapeElements(singleShape);
            }
        }

        /// <summary>
        /// Creates one single shape per size item of the piece, each with the piece key, the start
        /// point as grading view position, manual input and element-by-element stepping. It then
        /// positions an item in each: a new Puzzle element numbered 1 when a new shape was entered,
        /// otherwise an item placed at the start point from the piece's origin grading point.
        /// </summary>
        internal void CreateShapeParts(ITableItemFabricPieceViewModel fabricPiece, bool sizeDependent, Position<double> startpoint, bool NewShapeEntered = true)
        {
            IShapeDataViewModel shapeDataViewModel = fabricPiece.ShapeDataViewModel;
            foreach (IShapeSizeItemViewModel sizePart in shapeDataViewModel.Items)
            {
                ISingleShape singleShape = shapeDataViewModel.ShapeData.CreateSingleShape(sizePart.ShapeSize);
                singleShape.FabricPieceKey = fabricPiece.Key;
                singleShape.MetaData.GradingViewPosition = startpoint;
                singleShape.ShapeInputType = ShapeInputType.Manual;
                singleShape.SteppingLogic = SteppingLogic.Se_by_Se;
                ISingleShapeViewModel singleShapeViewModel = fabricPiece.GetSingleShapeViewModel(sizePart);
                if (NewShapeEntered)
                {
                    // Reuses the base element when the single shape already has one, and creates
                    // it otherwise.
                    IShapeElement shapeElementForShapeEntry = singleShape.BaseShapeElement ?? singleShape.CreateBaseShapeElement();
                    _application.ShapeElementPositioner.PositionItem(singleShapeViewModel, ShapeElementType.Puzzle, sizeDependent, 1, null, default(Position<double>), true);
                }
                else
                    _application.ShapeElementPositioner.PositionItem(singleShapeViewModel, fabricPiece.OriginGradingPointViewModel?.Key ?? Key16.Empty, startpoint);

            }
        }

        /// <summary>
        /// Sets the type of the shape element in all sizes.
        /// </summary>
        /// <param name="shapeElementViewModel"></param>
        /// <param name="shapeElementType"></param>
        public void SetShapeElementTypeToAllSizes(IShapeElementViewModel shapeElementViewModel, ShapeElementType shapeElementType)
        {
            // Checked first, because the piece is reached through this view model.
            if (shapeElementViewModel == null)
            {
                throw new ArgumentNullException("Shape Element Viewmodel");
            }

            var fabricPiece = shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel;
            // One number for the whole change, so the element gets the same ZIndex in every size.
            int nextNumberInTypeForShapeElement = _application.ShapeElementPositioner.GetNextNumberInTypeForShapeElement(fabricPiece, shapeElementType);

            foreach (var singleShapeItem in fabricPiece.GetSingleShapeViewModels())
            {
                foreach (var shapeElement in singleShapeItem.ShapeElementViewModelCollection)
                {
                    // Counterparts in other sizes are matched by key value, so the passed element
                    // is changed along with them.
                    if(shapeElement.Key.Key == shapeElementViewModel.Key.Key)
                    {
                        shapeElement.ShapeElementType = shapeElementType;
                        shapeElement.ZIndex = nextNumberInTypeForShapeElement;

                        // Turning the element into a puzzle line resets the step value of each
                        // grouping behind its size-wise lines, and of their sub lines, to the
                        // default multiplier.
                        if (shapeElementType == ShapeElementType.PuzzleLine)
                        {
                            foreach (var shape in shapeElement.TableItemShapeLineCollection.Where(x => GetPseType(x) == PointShapeElementType.LineAlongSize))
                            {
                                // GetPseType classed this line as running along the size only
                                // because its point has a grouping, so the grouping is found again
                                // here.
                                GetGradingPointGrouping(shape.TableItemGradingPointViewModel).DataItem.StepValue = (ushort)SizeMultipliers.Default;
                                foreach (var lineViewmodel in shape.SubTableItemShapeLineCollection.Where(x => GetPseType(x) == PointShapeElementType.LineAlongSize))
                                {
                                    GetGradingPointGrouping(lineViewmodel.TableItemGradingPointViewModel).DataItem.StepValue = (ushort)SizeMultipliers.Default;
                                }
                            }
                        }
                    }
                }
                _application.ShapeElementPositioner.RecalculatePositionsForFabricPartShapeElements(singleShapeItem);
            }
        }

        /// <summary>
        /// Copies the fill options, ZIndex, type and name of the given element onto its
        /// counterparts (same key value) in the piece's sizes, then recalculates each size.
        /// </summary>
        public void SetShapeElementPropertiesInOtherSizes(IShapeElementViewModel sourceShapeElementViewModel)
        {
            if (sourceShapeElementViewModel == null)
            {
                throw new ArgumentNullException("Shape Element Viewmodel");
            }

            var fabricPiece = sourceShapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel;

            foreach (var singleShapeItem in fabricPiece.GetSingleShapeViewModels())
            {
                foreach (var shapeElement in singleShapeItem.ShapeElementViewModelCollection)
                {
                    // Reaching the source itself ends the scan of that size, so it is never copied
                    // onto itself and elements listed after it in its own size are not visited.
                    if (shapeElement == sourceShapeElementViewModel)
                    {
                        break;
                    }

                    if (shapeElement.Key.Key == sourceShapeElementViewModel.Key.Key)
                    {
                        var fillOptionsReference = shapeElement.ShapeElement.FillOptionsRef;
                        // Copies into the counterpart's existing fill options object rather than
                        // sharing the source's.
                        sourceShapeElementViewModel.ShapeElement.FillOptionsRef.CopyTo(fillOptionsReference);
                        shapeElement.ZIndex = sourceShapeElementViewModel.ZIndex;
                        shapeElement.ShapeElementType     = sourceShapeElementViewModel.ShapeElementType;
                        shapeElement.Name = sourceShapeElementViewModel.Name;
                    }
                }

                // Runs for every size, including the source's own.
                _application.ShapeElementPositioner.RecalculatePositionsForFabricPartShapeElements(singleShapeItem);
            }
        }

        // The members below are the ones the members above call and no piece holds.

        /// <summary>
        /// How a line of an element runs: along the sizes where its grading point is grouped, else
        /// along the single shape where it is level, across it where it is upright; none otherwise.
        /// </summary>
        private PointShapeElementType? GetPseType(ITableItemShapeLineViewModel shapeLine)
        {
            // Grouping is checked first, so a grouped point's line counts as running along the
            // size whatever its direction.
            if (GetGradingPointGrouping(shapeLine.TableItemGradingPointViewModel) != null)
            {
                return PointShapeElementType.LineAlongSize;
            }

            // A zero Y extent means a level line. A line with both extents zero is also classed
            // here, because Y is tested before X.
            if (shapeLine.LineSizeYInCm == 0d)
            {
                return PointShapeElementType.LineAlongSingleShape;
            }

            // A zero X extent with a non-zero Y extent means an upright line.
            if (shapeLine.LineSizeXInCm == 0d)
            {
                return PointShapeElementType.LineAcrossSingleShape;
            }

            // A slanted line (both extents non-zero, point ungrouped) fits no class. It matches
            // none of the filters in this class.
            return null;
        }

        /// <summary>
        /// The grouping of the grading data that holds the point, null where none does.
        /// </summary>
        private static ITableItemGradingPointGroupingViewModel GetGradingPointGrouping(ITableItemGradingPointViewModel gradingPoint)
        {
            // A null point gives null through the ?. operator. Otherwise the first grouping
            // listing the point is returned.
            return gradingPoint?.ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel.Items
                .FirstOrDefault(grouping => grouping.GradingPointCollection.Contains(gradingPoint));
        }

        /// <summary>
        /// The element mirrored in every size of its piece: its lines and anchor turned over the
        /// anchor's upright (vertical) or level axis, the positions then recalculated.
        /// </summary>
        private void MirrorShapeElement(IShapeElementViewModel shapeElementViewModel, bool vertical)
        {
            foreach (var singleShape in shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                // Matches the element's counterparts in each size by key value, so the passed
                // element itself is reflected too.
                foreach (var shapeElement in singleShape.ShapeElementViewModelCollection.Where(element => element.Key.Key == shapeElementViewModel.Key.Key))
                {
                    // Each copy reflects about its own anchor position in that size.
                    var axis = shapeElement.ShapeElement.ElementAnchorRef.PositionElement;
                    foreach (var shapeLine in shapeElement.ShapeLinesRef)
                    {
                        var position = shapeLine.AbsolutePositionInCm;
                        // Reflection across the axis: new = 2 × axis − old. Example: anchor X 10,
                        // line X 13; vertical gives X 7 with Y unchanged.
                        shapeLine.AbsolutePositionInCm = vertical
                            ? new Position<double>(2 * axis.X - position.X, position.Y)
                            : new Position<double>(position.X, 2 * axis.Y - position.Y);
                    }
                }

                // Recalculated per size, once all that size's lines have been turned.
                _application.ShapeElementPositioner.RecalculatePositionsForFabricPartShapeElements(singleShape);
            }
        }

        /// <summary>
        /// The mirror pairs among the copied points carried over to the copies: where a source point
        /// and its mirror partner were both copied, the copies are mirrored too (the grading point
        /// business's <c>MirrorTo</c>); with <paramref name="mirrorCopies"/> false nothing is.
        /// </summary>
        private void MirrorShapePartApartFromShapeElements(ITableItemFabricPieceViewModel fabricPiece, Dictionary<Key16, Key16> oldNewGradingPointKeys, bool mirrorCopies)
        {
            // A false flag makes the method do nothing.
            if (!mirrorCopies)
            {
                return;
            }

            var gradingPoints = fabricPiece.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items;
            foreach (var pair in oldNewGradingPointKeys)
            {
                var source = gradingPoints.FirstOrDefault(point => point.Key == pair.Key);
                // A source point that is gone or has no mirror partner is skipped.
                var mirrored = source == null ? null : _application.GradingPointBusiness.GetMirroredGradingPoint(source);
                // The partner must itself have been copied, or the copy has no partner to pair
                // with.
                if (mirrored == null || !oldNewGradingPointKeys.TryGetValue(mirrored.Key, out var mirroredCopyKey))
                {
                    continue;
                }

                var copy = gradingPoints.FirstOrDefault(point => point.Key == pair.Value);
                var mirroredCopy = gradingPoints.FirstOrDefault(point => point.Key == mirroredCopyKey);
                // A copy that already has a partner is left alone. In a symmetric pair A–B this
                // can hold when B is visited after A' was paired with B'.
                if (copy != null && mirroredCopy != null && _application.GradingPointBusiness.GetMirroredGradingPoint(copy) == null)
                {
                    _application.GradingPointBusiness.MirrorTo(copy, mirroredCopy);
                }
            }
        }

        /// <summary>
        /// The piece's grading points as they stand before its elements move.
        /// </summary>
        private static List<ITableItemRefGradingPoint> GetListOfGradingPointsBeforeMovement(ITableItemFabricPieceViewModel fabricPiece)
        {
            // ToList materializes the data items now, before the caller's moves.
            return fabricPiece.GetGradingPoints().Select(gradingPoint => gradingPoint.DataItem).ToList();
        }
    }
}
