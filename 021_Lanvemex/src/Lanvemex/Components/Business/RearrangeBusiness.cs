/*
 * Changes the stacking order (ZIndex) of selected shape elements, shape marks and knitting range
 * placements on a fabric piece, for bring forward, send backward, bring to front and send to back.
 * Forward and backward swap a selected item's ZIndex with that of the nearest overlapping item
 * above or below it. Front and back work out a new value from the highest or lowest ZIndex of the
 * piece's shape elements, inside fixed bands that depend on the element type. When a value would
 * leave its band, the piece's marks, elements and knitting ranges are renumbered and the search
 * runs again. Each public operation writes ZIndex values while the pattern's IgnoreMode is
 * CalculationAndRasterize, puts the previous mode back, and then refreshes the grading point marks
 * of the fabric piece touched last, which is kept in a shared field.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using static Lanvemex.ExtensionMethods.EnumerableTExtension;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Its only state is the pattern business it was built with and the fabric piece of the item
    /// handled last; the selection it works on is read from the global status on every call.
    /// </summary>
    public class RearrangeBusiness : IRearrangeBusiness
    {
        /// <summary>
        /// Band limits for ZIndex values; results are compared with these and moved onto them, e.g.
        /// a Dart sent to the front never gets less than 1,000,000 and a Hole never less than
        /// 2,999,000.
        /// </summary>
        private const int TopAnteriorValueRange = 1000;
        private const int TopAnteriorValueEleven = 3000000;
        private const int EyeletHolesWindowValueRange = 2999000;
        private const int NormalShapeElementValueRange = 2030000000;
        private const int PointsShapeElementValueRange = 2020000000;
        private const int PointsKnittgMarkValueRange = 2020000000;
        private const int ColarValueRange = 11000000;
        /// <summary>
        /// Step used by the mark, knitting range and knitting-type element calculations: one step
        /// above the highest value for front, one step below the lowest for back.
        /// </summary>
        private const int DoubleShapeElementValueRange = 1000000;

        /// <summary>
        /// Fabric piece of the item handled last. Every rearrange helper and the forward/backward
        /// check overwrite it, and the public operations pass it to
        /// RecalculateZIndexForMarkAndKnittingRanges once all items are done. A call that handles
        /// no item leaves it unchanged, so that call refreshes the piece from an earlier call, or
        /// nothing while the field is still null.
        /// </summary>
        private ViewModelFactory.ITableItemFabricPieceViewModel _referenceFabricPiece;
        /// <summary>
        /// Pattern business supplied at construction; only its IgnoreMode and its
        /// SingleShapeBusiness are used.
        /// </summary>
        private readonly PatternBusiness global;

        /// <summary>
        /// Chooses whether GetHighestOrLowestPointPositionToInside reports the maximum or the
        /// minimum ZIndex it sees.
        /// </summary>
        enum ZIndexFunctionSearchMode
        {
            SearchForHighest,
            SearchForLowest
        }

        /// <summary>
        /// Chooses which items GetHighestOrLowestPointPositionToInside scans;
        /// ShapeMarkAndShapeElement feeds both the mark scan and the element scan into the same
        /// running maximum or minimum. Every call in this class passes ShapeElement.
        /// </summary>
        enum ZIndexFunctionElementMode
        {
            ShapeMarkAndShapeElement,
            ShapeMark,
            ShapeElement,
            KnittingRangePlacementData
        }

        internal RearrangeBusiness(PatternBusiness diFactory)
        {
            global = diFactory;
        }

        /// <summary>
        /// Moves each selected item one step up in stacking order by swapping ZIndex with the
        /// nearest overlapping item above it; see RecheckZIndexForKnittingRanges.
        /// </summary>
        public void BringForward()
        {
            Ignore guiState = global.IgnoreMode;

            // The previous mode is held in guiState so it can be put back once all swaps are
            // written.
            global.IgnoreMode = Ignore.CalculationAndRasterize;
            RecheckZIndexForKnittingRanges(true);

            // The mode is restored before the grading point marks are refreshed, so the refresh
            // runs under the caller's mode and not under CalculationAndRasterize.
            global.IgnoreMode = guiState;
            RecalculateZIndexForMarkAndKnittingRanges(_referenceFabricPiece);
        }

        /// <summary>
        /// Same sequence as BringForward but with false, so each selected item swaps with the
        /// nearest overlapping item below it.
        /// </summary>
        public void SendBackward()
        {
            Ignore guiState = global.IgnoreMode;
            global.IgnoreMode = Ignore.CalculationAndRasterize;
            RecheckZIndexForKnittingRanges(false);

            global.IgnoreMode = guiState;
            RecalculateZIndexForMarkAndKnittingRanges(_referenceFabricPiece);
        }

        /// <summary>
        /// Gives every selected shape element, free shape mark and knitting range a new ZIndex
        /// above the current values, worked out for each item from its own fabric piece.
        /// </summary>
        public void BringToFront()
        {
            var statuLocal = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            var guiState = global.IgnoreMode;

            global.IgnoreMode = Ignore.CalculationAndRasterize;

            // Items are handled in this order: shape elements, then marks, then knitting ranges.
            // Each helper replaces _referenceFabricPiece, so the piece refreshed at the end
            // belongs to the last item handled.
            statuLocal.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems.ForEach(shapeElement => RearrangeShapeElementInFront(shapeElement));

            statuLocal.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItems.ForEach(mark => RearrangeShapeMarkInFront(mark));
            statuLocal.TelrozoSelectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItems.ForEach(knittingRange => RearrangeKnittingRangeInFront(knittingRange));

            global.IgnoreMode = guiState;
            RecalculateZIndexForMarkAndKnittingRanges(_referenceFabricPiece);
        }

        /// <summary>
        /// Counterpart of BringToFront; it uses the Back calculations to put each selected item
        /// below the piece's current values.
        /// </summary>
        public void SentToBack()
        {
            var statuLocal = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            var guiState = global.IgnoreMode;

            global.IgnoreMode = Ignore.CalculationAndRasterize;

            var shapeElementList = statuLocal.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems;
            var markList = statuLocal.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItems;
            var knittingList = statuLocal.TelrozoSelectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItems;

            shapeElementList.ForEach(RearrangeShapeElementInBack);
            markList.ForEach(RearrangeShapeMarkInBack);
            knittingList.ForEach(RearrangeKnittingRangeInBack);

            global.IgnoreMode = guiState;
            RecalculateZIndexForMarkAndKnittingRanges(_referenceFabricPiece);
        }

        /// <summary>
        /// Fixed value that lies between EyeletHolesWindowValueRange (2,999,000) and
        /// TopAnteriorValueEleven (3,000,000).
        /// </summary>
        public int GetZIndexForBaseElementFadeOutKnittingRange()
        {
            return 2999999;
        }

        /// <summary>
        /// Calls UpdateGradingPointMarks for every single shape of the given fabric piece and
        /// writes no ZIndex itself. A null piece, as when no item has been handled yet, does
        /// nothing.
        /// </summary>
        private void RecalculateZIndexForMarkAndKnittingRanges(ViewModelFactory.ITableItemFabricPieceViewModel tableItemFabricPieceViewModel)
        {

            if (tableItemFabricPieceViewModel == null)
            {
                return;
            }

            foreach (ViewModelFactory.ISingleShapeViewModel singleShapeViewModel in tableItemFabricPieceViewModel.GetSingleShapeViewModels())
            {
                global.SingleShapeBusiness.UpdateGradingPointMarks(singleShapeViewModel);

            }

        }

        /// <summary>
        /// Swaps the ZIndex of each selected item with its nearest overlapping neighbour. With true
        /// the neighbour is the item with the smallest ZIndex above the key; with false it is the
        /// item with the largest ZIndex below it. Each entry of SelectedAndOverlappedShapeItems
        /// pairs a selected item (Key) with the items it overlaps (Value). Mark and shape element
        /// keys are handled here, and knitting range keys go to RecheckZIndexBetweenKnittingRanges.
        /// A key with no neighbour on the requested side keeps its ZIndex.
        /// </summary>
        private void RecheckZIndexForKnittingRanges(bool elementInViewIfNotEqual)
        {
            var statu = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            var candidateMarkAndKnittingList = statu.TelrozoSelectionService.SelectedAndOverlappedShapeItems;

            foreach (var singleShape in candidateMarkAndKnittingList)
            {
                // Reset for every key: -1 means no neighbour has been found yet, and changeObject
                // holds the neighbour whose ZIndex equals the current best.
                int zIndexStandardBase = -1;
                object changeObject = null;
                int standardZIndex;
                if (singleShape.Key is ViewModelFactory.ITableItemShapeMarkViewModel)
                {
                    var mark = singleShape.Key as ViewModelFactory.ITableItemShapeMarkViewModel;
                    _referenceFabricPiece = mark.SingleShapeViewModel.FabricPieceViewModel;
                    standardZIndex = mark.ZIndex;


                    // For a mark key, the only candidates are marks flagged IsShapeMark and
                    // knitting-type shape elements (knitting range path, Knit, Rib or Slider);
                    // anything else is skipped.
                    foreach (var item in singleShape.Value)
                    {
                        var markChange = item as ViewModelFactory.ITableItemShapeMarkViewModel;
                        if (markChange != null && markChange.IsShapeMark)
                        {
                            // The key may appear in its own overlap list; skipping it means it can
                            // never become its own swap partner.
                            if (mark == markChange)
                            {
                                continue;
                            }

                            // Example with true: the mark has ZIndex 5000 and overlaps items at
                            // 7000, 6000 and 9000. The best goes from -1 to 7000 to 6000 and stays
                            // at 6000, so the mark and the 6000 item swap.
                            zIndexStandardBase = GetZIndexStandard(elementInViewIfNotEqual, standardZIndex, zIndexStandardBase, markChange.ZIndex);

                            // Equality also holds when a later candidate has the same ZIndex as
                            // the current best, so among ties the last one in the list is the one
                            // swapped.
                            if (zIndexStandardBase == markChange.ZIndex)
                            {
                                changeObject = markChange;
                            }
                        }
                        else
                        {
                            var singleShapeElementViewModel = item as ViewModelFactory.IShapeElementViewModel;
                            if (singleShapeElementViewModel != null && (CheckIfKnitRibSliderElementsHaveSamePath(singleShapeElementViewModel.ShapeElementType, Data.PatternData.Shape.ShapeElementType.KnittingRangePath)))
                            {

                                zIndexStandardBase = GetZIndexStandard(elementInViewIfNotEqual, standardZIndex, zIndexStandardBase, singleShapeElementViewModel.ZIndex);

                                if (zIndexStandardBase == singleShapeElementViewModel.ZIndex)
                                {
                                    changeObject = singleShapeElementViewModel;
                                }
                            }
                        }
                    }
                    // Nothing is swapped when no candidate lay on the requested side. ChangeZIndex
                    // gives the neighbour's value to the mark and the mark's old value to the
                    // neighbour, on every copy that shares the same key.
                    if (zIndexStandardBase != -1 && changeObject != null)
                    {
                        ChangeZIndex(mark, changeObject, standardZIndex, zIndexStandardBase);
                    }
                }
                else
                {
                    // A knitting range key is handled through overlap of vertical position with
                    // other knitting ranges; the Value list of the entry is not used for it.
                    var knittingRange = (singleShape.Key as ViewModelFactory.IKnittingRangePlacementDataViewModel);
                    if (knittingRange != null)
                    {
                        _referenceFabricPiece = knittingRange.TableItemPositionInfoBaseViewModel.SingleShapeViewModel.FabricPieceViewModel;
                        if (elementInViewIfNotEqual)
                        {
                            RecheckZIndexBetweenKnittingRanges(true, knittingRange);
                        }
                        else
                        {
                            RecheckZIndexBetweenKnittingRanges(false, knittingRange);
                        }

                    }
                    else if (singleShape.Key is ViewModelFactory.IShapeElementViewModel)
                    {
                        // A shape element key swaps with another shape element or, only when the
                        // key itself is knitting-type, with a mark.
                        var singleShapeElementViewModel = singleShape.Key as ViewModelFactory.IShapeElementViewModel;

                        _referenceFabricPiece = singleShapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel;
                        standardZIndex = singleShapeElementViewModel.ZIndex;
                        foreach (var item in singleShape.Value)
                        {
                            if (item is ViewModelFactory.ITableItemShapeMarkViewModel)
                            {
                                var markChange = item as ViewModelFactory.ITableItemShapeMarkViewModel;
                                // The test is on the key's type and not on the mark's. A
                                // non-knitting element never swaps with a mark, while a Knit, Rib
                                // or Slider key considers every mark in its list, including marks
                                // not flagged IsShapeMark.
                                if (!CheckIfKnitRibSliderElementsHaveSamePath(singleShapeElementViewModel.ShapeElementType, Data.PatternData.Shape.ShapeElementType.KnittingRangePath))
                                {
                                    continue;
                                }

                                zIndexStandardBase = GetZIndexStandard(elementInViewIfNotEqual, standardZIndex, zIndexStandardBase, markChange.ZIndex);

                                if (zIndexStandardBase == markChange.ZIndex)
                                {
                                    changeObject = markChange;
                                }

                            }
                            else
                            {
                                var shapeElementViewModel = item as ViewModelFactory.IShapeElementViewModel;
                                // Shape element neighbours of any type qualify, except the key
                                // itself.
                                if (shapeElementViewModel != null && singleShapeElementViewModel != shapeElementViewModel)
                                {
                                    zIndexStandardBase = GetZIndexStandard(elementInViewIfNotEqual, standardZIndex, zIndexStandardBase, shapeElementViewModel.ZIndex);

                                    if (zIndexStandardBase == shapeElementViewModel.ZIndex)
                                    {
                                        changeObject = shapeElementViewModel;
                                    }
                                }
                            }

                        }
                        if (zIndexStandardBase != -1 && changeObject != null)
                        {
                            ChangeZIndex(singleShapeElementViewModel, changeObject, standardZIndex, zIndexStandardBase);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the fabric piece and returns the highest or lowest ZIndex among the chosen kind of
        /// item, limited to shapeElementType for marks and elements. The maximum starts at 0 and
        /// the minimum at 2,999,000, so with no match the result is 0 for highest and 2,999,000 for
        /// lowest, and a minimum above 2,999,000 is never reported. Marks and elements are read
        /// from the first single shape only, and if the piece has none these scans return 999,999.
        /// </summary>
        int GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode searchMode, ZIndexFunctionElementMode elementMode, ViewModelFactory.ITableItemFabricPieceViewModel tableItemFabricPieceViewModel, Data.PatternData.Shape.ShapeElementType shapeElementType = Data.PatternData.Shape.ShapeElementType.Inside, int zIndexForNoEntry = 0)
        {
            var highestPointPositionToInside = 0;
            var lowestPointPositionToInside = 2999000;

            if (elementMode == ZIndexFunctionElementMode.ShapeMarkAndShapeElement || elementMode == ZIndexFunctionElementMode.ShapeMark)
            {
                // The mark scan runs only when shapeElementType is Inside.
                if (CheckIfKnitRibSliderElementsHaveSamePath(shapeElementType, Data.PatternData.Shape.ShapeElementType.Inside))
                {
                    var singleShape = tableItemFabricPieceViewModel.GetSingleShapeViewModels().FirstOrDefault();

                    if (singleShape == null)
                    {
                        return 999999;
                    }

                    foreach (var graphicPoint in tableItemFabricPieceViewModel.GetGradingPoints())
                    {
                        // Only grading points whose position info for this shape's size item is a
                        // visible shape mark are counted.
                        if (graphicPoint.GetRefPositionInfoBaseVm(singleShape.ShapeSizeItemViewModel) is ITableItemShapeMarkViewModel markInView && markInView.Visibility == ShapeMarkVisibility.Visible)
                        {
                            // Marks on interior points are left out of the scan.
                            if (!graphicPoint.IsPointOfInterior)
                            {
                                var currentShapemark = (ITableItemShapeMarkViewModel)graphicPoint.GetRefPositionInfoBaseVm(singleShape.ShapeSizeItemViewModel);
                                if (searchMode == ZIndexFunctionSearchMode.SearchForHighest)
                                {
                                    if (currentShapemark.ZIndex > highestPointPositionToInside)
                                    {
                                        highestPointPositionToInside = currentShapemark.ZIndex;
                                    }
                                }
                                else if (searchMode == ZIndexFunctionSearchMode.SearchForLowest)
                                {
                                    if (currentShapemark.ZIndex < lowestPointPositionToInside)
                                    {
                                        lowestPointPositionToInside = currentShapemark.ZIndex;
                                    }
                                }
                            }
                        }
                    }
                }

            }

            if (elementMode == ZIndexFunctionElementMode.ShapeMarkAndShapeElement || elementMode == ZIndexFunctionElementMode.ShapeElement)
            {
                var singleShape = tableItemFabricPieceViewModel.GetSingleShapeViewModels().FirstOrDefault();
                if (singleShape == null)
                {
                    // Same 999,999 result as in the mark scan, returned before any element is
                    // read.
                    return 999999;
                }

                var shapeElements = singleShape.ShapeElementViewModelCollection;

                foreach (var item in shapeElements)
                {
                    // Elements of the requested type count. When the requested type is Knit, Rib
                    // or Slider, knitting range path, placement and offset line elements count as
                    // well.
                    if (CheckIfKnitRibSliderElementsHaveSamePath(shapeElementType, item.ShapeElementType))
                    {
                        if (searchMode == ZIndexFunctionSearchMode.SearchForHighest)
                        {
                            if (item.ZIndex > highestPointPositionToInside)
                            {
                                highestPointPositionToInside = item.ZIndex;
                            }
                        }
                        else if (searchMode == ZIndexFunctionSearchMode.SearchForLowest)
                        {
                            if (item.ZIndex < lowestPointPositionToInside)
                            {
                                lowestPointPositionToInside = item.ZIndex;
                            }
                        }
                    }
                }
            }
            // Knitting range mode reads the ranges of every grading point for the current size
            // item. It ignores shapeElementType and has no check for a missing single shape.
            if (elementMode == ZIndexFunctionElementMode.KnittingRangePlacementData)
            {
                // Size item flagged IsCurrent; FirstOrDefault gives null when no item is flagged,
                // and that value is passed on to GetRefPositionInfoBaseVm as it is.
                ViewModelFactory.IShapeSizeItemViewModel sizeItemViewModelCurrent = tableItemFabricPieceViewModel.ShapeDataViewModel.Items.FirstOrDefault(size => size.IsCurrent);

                foreach (var graphicPointItem in tableItemFabricPieceViewModel.GetGradingPoints())
                {
                    var tableItemElementDataForGradingPointsDictionaryDataViewModel = graphicPointItem.GetRefPositionInfoBaseVm(sizeItemViewModelCurrent);
                    if (tableItemElementDataForGradingPointsDictionaryDataViewModel == null)
                    {
                        continue;
                    }
                    if (!tableItemElementDataForGradingPointsDictionaryDataViewModel.KnittingRangePlacementCollection.Any())
                    {
                        continue;
                    }
                    foreach (var knittingRangePlacementDataViewModel in tableItemElementDataForGradingPointsDictionaryDataViewModel.KnittingRangePlacementCollection)
                    {
                        if (searchMode == ZIndexFunctionSearchMode.SearchForHighest)
                        {
                            if (knittingRangePlacementDataViewModel.ZIndex > highestPointPositionToInside)
                            {
                                highestPointPositionToInside = knittingRangePlacementDataViewModel.ZIndex;
                            }
                        }
                        else if (searchMode == ZIndexFunctionSearchMode.SearchForLowest)
                        {
                            if (knittingRangePlacementDataViewModel.ZIndex < lowestPointPositionToInside)
                            {
                                lowestPointPositionToInside = knittingRangePlacementDataViewModel.ZIndex;
                            }
                        }
                    }
                }
            }

            // zIndexForNoEntry is reached only for a search mode other than the two handled here.
            if (searchMode == ZIndexFunctionSearchMode.SearchForHighest)
            {
                return highestPointPositionToInside;
            }
            
            if (searchMode == ZIndexFunctionSearchMode.SearchForLowest)
            {
                return lowestPointPositionToInside;
            }
            
            return zIndexForNoEntry;

        }

        /// <summary>
        /// Keeps the candidate nearest to standardZIndex on one side. With true it keeps the
        /// smallest candidate strictly above standardZIndex; with false it keeps the largest
        /// strictly below it. zIndexStandardBase is the best so far, with -1 meaning none, and it
        /// comes back unchanged when the candidate is no better. Example with false and standard
        /// 5000: candidates 2000, 4000 and 3000 give -1, then 2000, then 4000, then 4000 again. A
        /// candidate equal to standardZIndex is never taken.
        /// </summary>
        private static int GetZIndexStandard(bool elementInViewIfNotEqual, int standardZIndex, int zIndexStandardBase, int zIndexStandardInside)
        {
            if (elementInViewIfNotEqual)
            {
                if (zIndexStandardBase == -1)
                {
                    if (zIndexStandardInside > standardZIndex)
                    {
                        zIndexStandardBase = zIndexStandardInside;
                    }
                }
                else
                {
                    if ((zIndexStandardInside > standardZIndex) && (zIndexStandardInside < zIndexStandardBase))
                    {
                        zIndexStandardBase = zIndexStandardInside;
                    }
                }
            }
            else
            {
                if (zIndexStandardBase == -1)
                {
                    if (zIndexStandardInside < standardZIndex)
                    {
                        zIndexStandardBase = zIndexStandardInside;
                    }
                }
                else
                {
                    if (zIndexStandardInside < standardZIndex && zIndexStandardInside > zIndexStandardBase)
                    {
                        zIndexStandardBase = zIndexStandardInside;
                    }
                }

            }

            return zIndexStandardBase;
        }

        /// <summary>
        /// Swaps the knitting range's ZIndex with the nearest other knitting range on the same
        /// fabric piece whose vertical span overlaps it: the one above when the flag is true, below
        /// when false. Ranges are collected from every grading point's position info for the
        /// shape's size item. Example with true: a range at 4000 that overlaps ranges at 6000 and
        /// 5000 ends at 5000, and the 5000 range gets 4000. Nothing changes when no overlapping
        /// range lies on the requested side.
        /// </summary>
        void RecheckZIndexBetweenKnittingRanges(bool elementInViewIfNotEqual, ViewModelFactory.IKnittingRangePlacementDataViewModel knittingRange)
        {
            int standardZIndex = -1;
            var matchingID = Guid.Empty;
            var graphicPoint = knittingRange.TableItemPositionInfoBaseViewModel.SingleShapeViewModel;
            if (graphicPoint == null)
            {
                return;
            }
            // The span runs from YPositionInCm to YPositionInCm plus Height.Height; e.g. a start
            // of 10 and a height of 5 give [10, 15].
            var startOfKnittingRange = knittingRange.KnittingRangePlacementRasterDataViewModel.YPositionInCm;
            var endOfKnittingRange = startOfKnittingRange + knittingRange.Height.Height;

            foreach (var item in graphicPoint.FabricPieceViewModel.GetGradingPoints())
            {
                var tableItemElementDataForGradingPointsDictionaryDataViewModel = item.GetRefPositionInfoBaseVm(graphicPoint.ShapeSizeItemViewModel);

                if (tableItemElementDataForGradingPointsDictionaryDataViewModel.KnittingRangePlacementCollection.Any())
                {
                    foreach (var knittingRangePlacementDataViewModel in tableItemElementDataForGradingPointsDictionaryDataViewModel.KnittingRangePlacementCollection)
                    {
                        if (knittingRange == knittingRangePlacementDataViewModel)
                        {
                            continue;
                        }

                        var top = knittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel.YPositionInCm;
                        var bottom = top + knittingRangePlacementDataViewModel.Height.Height;

                        // Taken together, the four tests mean the spans share at least one point,
                        // ends included: contained, covering the start, covering the end, or
                        // enclosing. Against [10, 15], a range at [15, 20] counts and one at [16,
                        // 20] does not.
                        if ((top >= startOfKnittingRange && bottom <= endOfKnittingRange)
                            || (top <= startOfKnittingRange && bottom >= startOfKnittingRange && bottom <= endOfKnittingRange)
                            || (top >= startOfKnittingRange && top <= endOfKnittingRange && bottom >= endOfKnittingRange)
                            || (top <= startOfKnittingRange && bottom >= endOfKnittingRange))
                        {
                            standardZIndex = GetZIndexStandard(elementInViewIfNotEqual: elementInViewIfNotEqual, standardZIndex: knittingRange.ZIndex, zIndexStandardBase: standardZIndex, zIndexStandardInside: knittingRangePlacementDataViewModel.ZIndex);
                            if (standardZIndex == knittingRangePlacementDataViewModel.ZIndex)
                            {
                                // The partner is remembered by Id rather than by reference and
                                // looked up again below.
                                matchingID = knittingRangePlacementDataViewModel.Id;
                            }
                        }

                    }
                }
            }
            if (standardZIndex != -1 && !matchingID.Equals(Guid.Empty))
            {
                // The selected range takes the partner's value first. Then the first range found
                // with the partner's Id takes the old value, and both loops stop after that single
                // write.
                var oldZIndex = knittingRange.ZIndex;
                knittingRange.ZIndex = standardZIndex;
                var zIndexChange = true;

                foreach (var item in graphicPoint.FabricPieceViewModel.GetGradingPoints())
                {

                    var tableItemElementDataForGradingPointsDictionaryDataViewModel = item.GetRefPositionInfoBaseVm(graphicPoint.ShapeSizeItemViewModel);

                    foreach (var knittingRangePlacementDataViewModel in tableItemElementDataForGradingPointsDictionaryDataViewModel.KnittingRangePlacementCollection.Where(knittingRangePlacementDataViewModel => knittingRangePlacementDataViewModel.Id.Equals(matchingID)))
                    {
                        knittingRangePlacementDataViewModel.ZIndex = oldZIndex;
                        zIndexChange = false;
                        break;
                    }
                    if (zIndexChange == false)
                    {
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Swaps two ZIndex values: oldObject, the selected item, receives newZIndex, and
        /// newObject, the neighbour, receives oldZIndex. Each side has to be a shape element or a
        /// mark whose fabric piece is not null; otherwise that side is left as it is. The writes go
        /// through the typed overloads, so every copy with the same key is updated.
        /// </summary>
        void ChangeZIndex(object oldObject, object newObject, int oldZIndex, int newZIndex)
        {
            var shape = oldObject as ViewModelFactory.IShapeElementViewModel;
            if (shape != null)
            {
                var obj = shape.SingleShapeViewModel.FabricPieceViewModel;
                if (obj != null)
                {
                    ChangeZIndex(shape, newZIndex);
                }
            }
            else
            {
                var minr = oldObject as ViewModelFactory.ITableItemShapeMarkViewModel;
                if (minr != null)
                {
                    var obj = minr.SingleShapeViewModel.FabricPieceViewModel;
                    if (obj != null)
                    {
                        ChangeZIndex(minr, newZIndex);
                    }
                }
            }

            var viewModelShapeElement = newObject as ViewModelFactory.IShapeElementViewModel;
            if (viewModelShapeElement != null)
            {
                var obj = viewModelShapeElement.SingleShapeViewModel.FabricPieceViewModel;
                if (obj != null)
                {
                    ChangeZIndex(viewModelShapeElement, oldZIndex);
                }
            }
            else
            {
                var shapeMarkViewModel = newObject as ViewModelFactory.ITableItemShapeMarkViewModel;
                if (shapeMarkViewModel != null)
                {
                    var obj = shapeMarkViewModel.SingleShapeViewModel.FabricPieceViewModel;
                    if (obj != null)
                    {
                        ChangeZIndex(shapeMarkViewModel, oldZIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the element's ZIndex to the front value for its type on its fabric piece; the value
        /// is applied to every copy that shares its key.
        /// </summary>
        private void RearrangeShapeElementInFront(ViewModelFactory.IShapeElementViewModel shapeElement)
        {
            _referenceFabricPiece = shapeElement.SingleShapeViewModel.FabricPieceViewModel;

            if (_referenceFabricPiece != null)
            {
                int newZIndex = GetNewFrontZIndexForShapeElement(_referenceFabricPiece, shapeElement.ShapeElementType);
                ChangeZIndex(shapeElement, newZIndex);
            }

        }

        /// <summary>
        /// The front value for a mark is based on the highest Inside element, not on other marks.
        /// </summary>
        private void RearrangeShapeMarkInFront(ViewModelFactory.ITableItemShapeMarkViewModel mark)
        {
            _referenceFabricPiece = mark.SingleShapeViewModel.FabricPieceViewModel;

            if (_referenceFabricPiece != null)
            {
                int newZIndex = GetNewFrontZIndexForShapeMark(_referenceFabricPiece);
                ChangeZIndex(mark, newZIndex);
            }

        }

        /// <summary>
        /// Unlike elements and marks, the knitting range's ZIndex is set on this object only, not
        /// on copies by key.
        /// </summary>
        private void RearrangeKnittingRangeInFront(ViewModelFactory.IKnittingRangePlacementDataViewModel knittingRange)
        {
            _referenceFabricPiece = knittingRange.TableItemPositionInfoBaseViewModel.SingleShapeViewModel.FabricPieceViewModel;

            if (_referenceFabricPiece != null)
            {
                int newZIndex = GetNewFrontZIndexForKnittingRange(_referenceFabricPiece);
                knittingRange.ZIndex = newZIndex;
            }
        }

        /// <summary>
        /// Returns a ZIndex above the other elements of the same type on the piece. Knitting-type
        /// elements go one 1,000,000 step above the highest; other types go 1000 above the highest
        /// but never below a floor set by their type. When the value would pass the type's band,
        /// ReorganizeMarkAndKnittingRangeZIndex renumbers the piece. The loop repeats while result
        /// is still 0, for at most 51 passes, because each retry adds 1000 to the counter and the
        /// loop stops once the counter passes 50,000.
        /// </summary>
        public int GetNewFrontZIndexForShapeElement(ViewModelFactory.ITableItemFabricPieceViewModel fabricpiece, Data.PatternData.Shape.ShapeElementType shapeElementType)
        {
            int result = 0;
            int searchCounter = 0;

            do
            {
                // Knitting range path elements and Knit, Rib and Slider elements take this branch.
                if (CheckIfKnitRibSliderElementsHaveSamePath(shapeElementType, Data.PatternData.Shape.ShapeElementType.KnittingRangePath))
                {
                    int pointPositionToInside = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForHighest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, shapeElementType);

                    if (pointPositionToInside == 0)
                    {
                        //Element haven't orientation points, move over base layer.
                        result = TopAnteriorValueRange;
                    }
                    else if (pointPositionToInside + DoubleShapeElementValueRange < NormalShapeElementValueRange)
                    {
                        // E.g. a highest of 5,000,000 gives 6,000,000; the sum has to stay below
                        // 2,030,000,000.
                        result = pointPositionToInside + DoubleShapeElementValueRange;
                    }
                    else
                    {
                        // Search element with next highest position in list.
                        ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);                       
                        // Here result stays 0, so the loop runs again after the renumbering; if
                        // all 51 passes end here, 0 is returned.
                        searchCounter += 1000;
                    }
                }
                else
                {
                    int borderZLine;
                    // Floor for the type: Base 1000, Dart 1,000,000, Hole 2,999,000, Neck
                    // 11,000,000, all other types 2,030,000,000.
                    switch (shapeElementType)
                    {
                        case Data.PatternData.Shape.ShapeElementType.Hole:
                            borderZLine = EyeletHolesWindowValueRange;
                            break;
                        case Data.PatternData.Shape.ShapeElementType.Neck:
                            borderZLine = ColarValueRange;
                            break;
                        case Data.PatternData.Shape.ShapeElementType.Dart:
                            borderZLine = DoubleShapeElementValueRange;
                            break;
                        case Data.PatternData.Shape.ShapeElementType.Base:
                            borderZLine = TopAnteriorValueRange;
                            break;
                        default:
                            borderZLine = NormalShapeElementValueRange;
                            break;
                    }
                    int pointPositionToInside = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForHighest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, shapeElementType);

                    // E.g. a Hole whose highest is 2,000,000 is below its floor and gets
                    // 2,999,000; a highest of 3,500,000 leads to 3,501,000 below.
                    if (pointPositionToInside == 0 || pointPositionToInside < borderZLine)
                    {
                        //Element inside the window or element haven't orientation points, move during to window layer.
                        result = borderZLine;
                    }
                    else
                    {
                        // From this point result is non-zero, so the loop ends after this pass
                        // even when a case below renumbers the piece, and the value set here is
                        // returned.
                        result = pointPositionToInside + 1000;
                        switch (shapeElementType)
                        {
                            case Data.PatternData.Shape.ShapeElementType.Base:
                                // Base and Hole renumber once the value reaches 2,030,000,000, and
                                // Dart once it reaches 2,999,000; Neck and the other types never
                                // do.
                                if (result >= NormalShapeElementValueRange)
                                {
                                    // Search element with next highest position in list.
                                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);                                   
                                    searchCounter += 1000;
                                }
                                break;
                            case Data.PatternData.Shape.ShapeElementType.Hole:
                                if (result >= NormalShapeElementValueRange)
                                {
                                    // Search element with next highest position in list.
                                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);
                                    searchCounter += 1000;
                                }
                                break;
                            case Data.PatternData.Shape.ShapeElementType.Dart:
                                if (result >= EyeletHolesWindowValueRange)
                                {
                                    // Search element with next highest position in list.
                                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);
                                    searchCounter += 1000;
                                }
                                break;
                        }
                    }
                }

            } while (searchCounter <= 50000 && result == 0);

            return result;
        }

        /// <summary>
        /// Returns 1,000,000 above the highest Inside element ZIndex on the piece, or 1000 when
        /// that highest is 0; e.g. a highest of 3,000,000 gives 4,000,000. When the sum would reach
        /// 2,030,000,000, the piece is renumbered and the search retried for up to 51 passes, and 0
        /// is returned if none of them succeeds.
        /// </summary>
        public int GetNewFrontZIndexForShapeMark(ViewModelFactory.ITableItemFabricPieceViewModel fabricpiece)
        {
            int result = 0;
            int searchCounter = 0;

            do
            {

                int pointPositionToInside = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForHighest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, ShapeElementType.Inside);

                if (pointPositionToInside == 0)
                {
                    //Element haven't orientation points, move over base layer.
                    result = TopAnteriorValueRange;
                }
                else if (pointPositionToInside + DoubleShapeElementValueRange < NormalShapeElementValueRange)
                {
                    result = pointPositionToInside + DoubleShapeElementValueRange;
                }
                else
                {
                    // Search element with next highest position in list.
                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);                
                    searchCounter += 1000;
                }

            } while (searchCounter <= 50000 && result == 0);

            return result;
        }

        /// <summary>
        /// Same calculation as GetNewFrontZIndexForShapeMark: the result depends only on the Inside
        /// elements of the piece, not on any knitting range. ReorganizeMarkAndKnittingRangeZIndex
        /// calls it for every range it renumbers.
        /// </summary>
        public int GetNewFrontZIndexForKnittingRange(ViewModelFactory.ITableItemFabricPieceViewModel fabricpiece)
        {
            int result = 0;
            int searchCounter = 0;

            do
            {

                int pointPositionToInside = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForHighest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, ShapeElementType.Inside);

                if (pointPositionToInside == 0)
                {
                    //Element haven't orientation points, move over base layer.
                    result = TopAnteriorValueRange;
                }
                else if (pointPositionToInside + DoubleShapeElementValueRange < NormalShapeElementValueRange)
                {
                    result = pointPositionToInside + DoubleShapeElementValueRange;
                }
                else
                {
                    // Search element with next highest position in list.
                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);                    
                    searchCounter += 1000;
                }

            } while (searchCounter <= 50000 && result == 0);

            return result;
        }

        /// <summary>
        /// Fixed value, equal to PointsKnittgMarkValueRange and to the value the Back calculations
        /// fall back to.
        /// </summary>
        public int GetZIndexForShapemarkAtShapeLineStartOrEnd()
        {
            return 2020000000;
        }

        private void RearrangeShapeElementInBack(ViewModelFactory.IShapeElementViewModel shapeElement)
        {
            _referenceFabricPiece = shapeElement.SingleShapeViewModel.FabricPieceViewModel;

            // Like the other rearrange helpers, this checks the fabric piece for null
            // before using it.
            if (_referenceFabricPiece != null)
            {
                int newZIndex = GetNewBackZIndexForShapeElement(_referenceFabricPiece, shapeElement.ShapeElementType);
                ChangeZIndex(shapeElement, newZIndex);
            }
        }

        /// <summary>
        /// Back counterpart of RearrangeShapeMarkInFront; the value is written to every mark copy
        /// that shares the key.
        /// </summary>
        private void RearrangeShapeMarkInBack(ViewModelFactory.ITableItemShapeMarkViewModel mark)
        {
            _referenceFabricPiece = mark.SingleShapeViewModel.FabricPieceViewModel;

            if (_referenceFabricPiece != null)
            {
                int newZIndex = GetNewBackZIndexForShapeMark(_referenceFabricPiece);
                ChangeZIndex(mark, newZIndex);
            }
        }

        /// <summary>
        /// As in the front case, only this knitting range object receives the value.
        /// </summary>
        private void RearrangeKnittingRangeInBack(ViewModelFactory.IKnittingRangePlacementDataViewModel knittingRange)
        {
            _referenceFabricPiece = knittingRange.TableItemPositionInfoBaseViewModel.SingleShapeViewModel.FabricPieceViewModel;

            if (_referenceFabricPiece != null)
            {
                int newZIndex = GetNewBackZIndexForKnittingRange(_referenceFabricPiece);
                knittingRange.ZIndex = newZIndex;
            }
        }

        /// <summary>
        /// Returns 1,000,000 below the lowest Inside element ZIndex when the difference is at least
        /// TopAnteriorValueEleven (3,000,000). Any other lowest value renumbers the piece and
        /// retries, and after 51 passes without a result 0 is returned.
        /// </summary>
        private int GetNewBackZIndexForShapeMark(ViewModelFactory.ITableItemFabricPieceViewModel fabricpiece)
        {
            int result = 0;
            int searchCounter = 0;

            do
            {

                int pointPositionToInside = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForLowest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, ShapeElementType.Inside);

                // A lowest key equal to DoubleShapeElementValueRange, or the start value
                // EyeletHolesWindowValueRange returned when no Inside element exists, is treated
                // as the case where nothing to step back from was found, and the value resets to
                // PointsKnittgMarkValueRange.
                if (pointPositionToInside == DoubleShapeElementValueRange || pointPositionToInside == EyeletHolesWindowValueRange)
                {
                    //Element haven't orientation points, move over base layer.
                    result = PointsKnittgMarkValueRange;
                }
                else if (pointPositionToInside - DoubleShapeElementValueRange >= TopAnteriorValueEleven)
                {
                    result = pointPositionToInside - DoubleShapeElementValueRange;
                }
                else
                {
                    // Search element with next highest position in list.
                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);                    
                    searchCounter += 1000;
                }

            } while (searchCounter <= 50000 && result == 0);

            return result;
        }

        /// <summary>
        /// Same calculation as GetNewBackZIndexForShapeMark, based only on the Inside elements of
        /// the piece.
        /// </summary>
        private int GetNewBackZIndexForKnittingRange(ViewModelFactory.ITableItemFabricPieceViewModel fabricpiece)
        {
            int result = 0;
            int searchCounter = 0;

            do
            {

                int pointPositionToInside = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForLowest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, ShapeElementType.Inside);

                if (pointPositionToInside == DoubleShapeElementValueRange || pointPositionToInside == EyeletHolesWindowValueRange)
                {
                    //Element haven't orientation points, move over base layer.
                    result = PointsKnittgMarkValueRange;
                }
                else if (pointPositionToInside - DoubleShapeElementValueRange >= TopAnteriorValueEleven)
                {
                    result = pointPositionToInside - DoubleShapeElementValueRange;
                }
                else
                {
                    // Search element with next highest position in list.
                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);                   
                    searchCounter += 1000;
                }


            } while (searchCounter <= 50000 && result == 0);

            return result;
        }

        /// <summary>
        /// Returns a ZIndex below the other elements of the same type. Knitting-type elements go
        /// 1,000,000 below the lowest if the result stays at or above 3,000,000; otherwise the
        /// piece is renumbered and the search retried. Other types also go 1,000,000 below the
        /// lowest, but a lowest of exactly 1,000,000 picks a fixed value for each type instead.
        /// </summary>
        public int GetNewBackZIndexForShapeElement(ViewModelFactory.ITableItemFabricPieceViewModel fabricpiece, Data.PatternData.Shape.ShapeElementType shapeElementType)
        {
            int result = 0;
            int searchCounter = 0;

            do
            {
                if (CheckIfKnitRibSliderElementsHaveSamePath(shapeElementType, Data.PatternData.Shape.ShapeElementType.KnittingRangePath))
                {
                    int pointPositionToBase = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForLowest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, shapeElementType);

                    // Only a lowest of exactly 1,000,000 selects 2,020,000,000 here. The no-match
                    // value 2,999,000 goes on to the subtraction and gives 1,999,000, which is
                    // below 3,000,000 and so leads to renumbering.
                    if (pointPositionToBase == DoubleShapeElementValueRange)
                    {
                        //Element haven't orientation points, move over base layer.
                        result = PointsKnittgMarkValueRange;
                    }
                    else if (pointPositionToBase - DoubleShapeElementValueRange >= TopAnteriorValueEleven)
                    {
                        result = pointPositionToBase - DoubleShapeElementValueRange;
                    }
                    else
                    {
                        // Search element with next highest position in list.
                        ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);                      
                        searchCounter += 1000;
                    }
                }
                else
                {
                    int pointPositionToBase = GetHighestOrLowestPointPositionToInside(ZIndexFunctionSearchMode.SearchForLowest, ZIndexFunctionElementMode.ShapeElement, fabricpiece, shapeElementType);

                    if (pointPositionToBase == DoubleShapeElementValueRange)
                    {
                        // Fixed values for each type: Base 1000, Hole 2,999,000, Neck 3,000,000,
                        // Dart 2,030,000,000, all other types 1,000,000.
                        switch (shapeElementType)
                        {
                            case Data.PatternData.Shape.ShapeElementType.Hole:
                                result = EyeletHolesWindowValueRange;
                                break;
                            case Data.PatternData.Shape.ShapeElementType.Neck:
                                result = TopAnteriorValueEleven;
                                break;
                            case Data.PatternData.Shape.ShapeElementType.Dart:
                                result = NormalShapeElementValueRange;
                                break;
                            case Data.PatternData.Shape.ShapeElementType.Base:
                                result = TopAnteriorValueRange;
                                break;
                            default:
                                result = DoubleShapeElementValueRange;
                                break;
                        }
                    }
                    else
                    {
                        // E.g. a Base type with no Base element reads the no-match lowest of
                        // 2,999,000 and gets 1,999,000, which is not below 1,000,000 and is
                        // returned. A lowest under 1,000,000 gives a negative value.
                        result = pointPositionToBase - DoubleShapeElementValueRange;
                        switch (shapeElementType)
                        {
                            // As in the front calculation, result is non-zero here, so the loop
                            // ends after this pass whether or not these checks renumber the piece.
                            case Data.PatternData.Shape.ShapeElementType.Base:
                                if (result < DoubleShapeElementValueRange)
                                {
                                    // Search element with next highest position in list.
                                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);
                                    searchCounter += 1000;
                                }
                                break;
                            case Data.PatternData.Shape.ShapeElementType.Hole:
                                if (result < EyeletHolesWindowValueRange)
                                {
                                    // Search element with next highest position in list.
                                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);
                                    searchCounter += 1000;
                                }
                                break;
                            case Data.PatternData.Shape.ShapeElementType.Dart:
                                if (result < EyeletHolesWindowValueRange)
                                {
                                    // Search element with next highest position in list.
                                    ReorganizeMarkAndKnittingRangeZIndex(fabricpiece);
                                    searchCounter += 1000;
                                }
                                break;
                        }
                    }
                }

            } while (searchCounter <= 50000 && result == 0);

            return result;
        }

        /// <summary>
        /// Renumbers the piece's ZIndex values into fixed bands. Non-interior shape marks and
        /// knitting-type shape elements of the first single shape are ranked together by their
        /// current ZIndex, with ranks starting at 1: marks get rank × 1000 and elements get
        /// 2,030,000,000 + rank × 1,000,000. Every knitting range then gets the knitting range
        /// front value, and each other element type is renumbered in its own band by
        /// ReorderShapeElementZIndex. A piece with no single shape is left alone.
        /// </summary>
        private void ReorganizeMarkAndKnittingRangeZIndex(ViewModelFactory.ITableItemFabricPieceViewModel fabricpiece)
        {
            List<int> elementUsedList = new List<int>();
            var singleShape = fabricpiece.GetSingleShapeViewModels().FirstOrDefault();
            if (singleShape == null)
            {
                return;
            }

            foreach (var graphicPoint in fabricpiece.GetGradingPoints())
            {
                var mark = graphicPoint.GetRefPositionInfoBaseVm(singleShape.ShapeSizeItemViewModel);
                // Position info that is a shape mark for the first single shape's size item; marks
                // on interior points are skipped here and again when the values are written.
                if (mark != null && mark.IsShapeMark)
                {
                    if (graphicPoint.IsPointOfInterior)
                    {
                        continue;
                    }

                    var currentMark = (ViewModelFactory.ITableItemShapeMarkViewModel)mark;
                    // Each value is stored once, so items that share a ZIndex get the same rank.
                    if (!elementUsedList.Contains(currentMark.ZIndex))
                    {
                        elementUsedList.Add(currentMark.ZIndex);
                    }
                }

            }
            foreach (var shapeElementItem in singleShape.ShapeElementViewModelCollection)
            {
                if (!CheckIfKnitRibSliderElementsHaveSamePath(shapeElementItem.ShapeElementType, Data.PatternData.Shape.ShapeElementType.KnittingRangePath))
                {
                    continue;
                }

                if (!elementUsedList.Contains(shapeElementItem.ZIndex))
                {
                    elementUsedList.Add(shapeElementItem.ZIndex);
                }

            }

            elementUsedList.Sort();

            foreach (var graphicPoint in fabricpiece.GetGradingPoints())
            {
                var mark = graphicPoint.GetRefPositionInfoBaseVm(singleShape.ShapeSizeItemViewModel);
                if (mark != null && mark.IsShapeMark)
                {
                    if (graphicPoint.IsPointOfInterior)
                    {
                        continue;
                    }

                    var shapeMarkViewModel = (ViewModelFactory.ITableItemShapeMarkViewModel)mark;
                    var listIndex = elementUsedList.IndexOf(shapeMarkViewModel.ZIndex);
                    // Rank is the 1-based position in the sorted list. E.g. marks at 7000 and 3000
                    // with a knitting element at 5000 give [3000, 5000, 7000], so the marks become
                    // 3000 and 1000.
                    var zIndex = 0 + (((listIndex + 1) * 1000) + (0 * 1));
                    ChangeZIndex(shapeMarkViewModel, zIndex);
                }

            }

            foreach (var shapeElementItem in singleShape.ShapeElementViewModelCollection)
            {
                if (!CheckIfKnitRibSliderElementsHaveSamePath(shapeElementItem.ShapeElementType, Data.PatternData.Shape.ShapeElementType.KnittingRangePath))
                {
                    continue;
                }

                var listIndex = elementUsedList.IndexOf(shapeElementItem.ZIndex);
                // In the same example the element at 5000 has index 1 and becomes 2,030,000,000 +
                // 2,000,000 = 2,032,000,000, far above every mark.
                var zIndex = 2030000000 + ((((listIndex + 1) * 1000) + (0 * 1)) * 1000);
                ChangeZIndex(shapeElementItem, zIndex);
            }

            elementUsedList.Clear();

            foreach (var graphicPoint in fabricpiece.GetGradingPoints())
            {
                var knittingRange = graphicPoint.GetRefPositionInfoBaseVm(singleShape.ShapeSizeItemViewModel);
                if (knittingRange != null && knittingRange.KnittingRangePlacementCollection.Any())
                {
                    foreach (var knittingRangePlacementDataViewModel in knittingRange.KnittingRangePlacementCollection)
                    {
                        if (!elementUsedList.Contains(knittingRangePlacementDataViewModel.ZIndex))
                        {
                            elementUsedList.Add(knittingRangePlacementDataViewModel.ZIndex);
                        }
                    }
                }

            }

            elementUsedList.Sort();

            foreach (var graphicPoint in fabricpiece.GetGradingPoints())
            {
                var knittingRange = graphicPoint.GetRefPositionInfoBaseVm(singleShape.ShapeSizeItemViewModel);
                if (knittingRange != null && knittingRange.KnittingRangePlacementCollection.Any())
                {
                    foreach (var @object in knittingRange.KnittingRangePlacementCollection)
                    {
                        // Each range receives GetNewFrontZIndexForKnittingRange, which reads only
                        // the piece's Inside elements; these are not changed between calls, so the
                        // ranges normally all end up with the same value.
                        @object.ZIndex = GetNewFrontZIndexForKnittingRange(fabricpiece);
                    }
                }


            }

            // Every enum value is passed in; ReorderShapeElementZIndex itself skips Inside and the
            // knitting-type values.
            foreach (ShapeElementType shapeElementItem in Enum.GetValues(typeof(ShapeElementType)))
            {
                ReorderShapeElementZIndex(shapeElementItem, singleShape);
            }
        }

        /// <summary>
        /// Renumbers the elements of one type to a band base plus rank × 1000: Dart from 1,000,000,
        /// Hole from 2,999,000, Base from 3,000,000, other types from 0. The list is not sorted, so
        /// ranks follow the order in which each distinct ZIndex first appears in the element
        /// collection.
        /// </summary>
        private void ReorderShapeElementZIndex(ShapeElementType shapeElementType, ViewModelFactory.ISingleShapeViewModel singleShape)
        {
            List<int> elementUsedList = new List<int>();


            // Skipped: Inside, and every type for which
            // CheckIfKnitRibSliderElementsHaveSamePath(type, KnittingRangePath) is true, namely
            // KnittingRangePath, Knit, Rib and Slider.
            if (shapeElementType == Data.PatternData.Shape.ShapeElementType.Inside || CheckIfKnitRibSliderElementsHaveSamePath(shapeElementType, Data.PatternData.Shape.ShapeElementType.KnittingRangePath))
            {
                return;
            }


            foreach (var elementItem in singleShape.ShapeElementViewModelCollection)
            {
                if (!CheckIfKnitRibSliderElementsHaveSamePath(elementItem.ShapeElementType, shapeElementType))
                {
                    continue;
                }

                if (!elementUsedList.Contains(elementItem.ZIndex))
                {
                    elementUsedList.Add(elementItem.ZIndex);
                }


            }

            // Values are written only to elements of exactly this type, while the list above was
            // built with CheckIfKnitRibSliderElementsHaveSamePath.
            foreach (var graphicPoint in singleShape.ShapeElementViewModelCollection)
            {
                if (graphicPoint.ShapeElementType != shapeElementType)
                {
                    continue;
                }

                var listIndex = elementUsedList.IndexOf(graphicPoint.ZIndex);
                int zIndexFactor;
                switch (shapeElementType)
                {
                    case Data.PatternData.Shape.ShapeElementType.Hole:
                        zIndexFactor = 2999000;
                        break;
                    case Data.PatternData.Shape.ShapeElementType.Dart:
                        zIndexFactor = 1000000;
                        break;
                    case Data.PatternData.Shape.ShapeElementType.Base:
                        zIndexFactor = 3000000;
                        break;
                    default:
                        zIndexFactor = 0;
                        break;
                }
                // E.g. Dart elements listed with ZIndex 1,500,000 and then 1,200,000 become
                // 1,001,000 and 1,002,000.
                var zIndex = zIndexFactor + (((listIndex + 1) * 1000) + (0 * 1));
                ChangeZIndex(graphicPoint, zIndex);
            }
        }

        /// <summary>
        /// True when both types are equal, or when the first is Knit, Rib or Slider and the second
        /// is KnittingRangePath, KnittingRangePlacement or KnittingRangeOffsetLine. The test works
        /// in one direction only: (Knit, KnittingRangePath) is true but (KnittingRangePath, Knit)
        /// is false.
        /// </summary>
        private bool CheckIfKnitRibSliderElementsHaveSamePath(Data.PatternData.Shape.ShapeElementType factorShapeElementType, Data.PatternData.Shape.ShapeElementType searchShapeElementType)
        {
            if (factorShapeElementType == searchShapeElementType)
            {
                return true;
            }

            if ((factorShapeElementType == Data.PatternData.Shape.ShapeElementType.Knit || factorShapeElementType == Data.PatternData.Shape.ShapeElementType.Rib || factorShapeElementType == Data.PatternData.Shape.ShapeElementType.Slider) && (searchShapeElementType == Data.PatternData.Shape.ShapeElementType.KnittingRangePath || searchShapeElementType == Data.PatternData.Shape.ShapeElementType.KnittingRangePlacement || searchShapeElementType == Data.PatternData.Shape.ShapeElementType.KnittingRangeOffsetLine))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes newKey to every shape element whose Key.Key matches the given shape's. It covers
        /// all single shapes of every fabric piece reached from the shape's size item, so copies of
        /// one element share a ZIndex; a piece reached more than once is simply written again.
        /// </summary>
        private void ChangeZIndex(ViewModelFactory.IShapeElementViewModel shape, int newKey)
        {
            IShapeSizeItemViewModel sizeItemViewModel = shape.SingleShapeViewModel.ShapeSizeItemViewModel;

            foreach (ViewModelFactory.ITableItemFabricPieceViewModel fabricPieceViewModel in sizeItemViewModel.SingleShapeCollection.Select(singleShape => singleShape.FabricPieceViewModel))
            {

                foreach (ViewModelFactory.ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
                {
                    foreach (ViewModelFactory.IShapeElementViewModel shapeElementViewModel in singleShapeViewModel.ShapeElementViewModelCollection)
                    {
                        // Matching is by Key.Key alone, so the passed shape itself is among the
                        // elements written.
                        if (shapeElementViewModel.Key.Key == shape.Key.Key)
                        {
                            shapeElementViewModel.ZIndex = newKey;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same propagation for shape marks, matched by Key.Key in each single shape's mark table.
        /// </summary>
        private void ChangeZIndex(ViewModelFactory.ITableItemShapeMarkViewModel mark, int newKey)
        {
            IShapeSizeItemViewModel sizeItemViewModel = mark.SingleShapeViewModel.ShapeSizeItemViewModel;

            foreach (ViewModelFactory.ITableItemFabricPieceViewModel fabricPieceViewModel in sizeItemViewModel.SingleShapeCollection.Select(singleShape => singleShape.FabricPieceViewModel))
            {
                foreach (ViewModelFactory.ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
                {
                    foreach (ViewModelFactory.ITableItemShapeMarkViewModel markViewModel in singleShapeViewModel.TableShapeMarkViewModel.Items)
                    {
                        if (markViewModel.Key.Key == mark.Key.Key)
                        {
                            markViewModel.ZIndex = newKey;
                        }
                    }
                }
            }
        }

    }
}
