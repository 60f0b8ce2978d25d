/*
 * Rebuilds the range-attribute reference table of the current shape, and turns a knitting-range
 * placement into vertical segments. SetTableOfRefColor clones the table and then empties it. It
 * adds a main color entry and links it to the shape line found near the shape's first position. It
 * then adds sub entries with row ranges for the selected knitting ranges and for the linking row,
 * and compares the result with the clone to report a change. IsSameStitchDensity compares two
 * stitch densities by needles and rows. CreateKnittingRangeSegments places a range in centimetres
 * and splits it into segments by sub range type, reading tables through aud.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Native;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// 目付れTableOfRefから選択色のレンジを取得.
        /// </summary>
        /// <returns>変更されたかどうか</returns>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        bool SetTableOfRefColor()
        {
            // Selected table items; when this is empty and no linking row applies, the method
            // clears the shape line's key and returns false further down.
            var tableItemsShowingLines = TableItemsSelectedFromViewModel(true, false, false);
            // The table is taken from the shape data and then changed in place, so every Remove
            // and Add below edits the pattern's own table.
            var newColorRangeTable =
                aud.ShapeDataViewModel.ShapeData.Tables
                    .TableOfRef<ITableRefRangeAttribute>(TableKind.RangeAttribute);
            // The clone must be taken before the loop below empties the table, since the
            // comparison at the end checks the rebuilt table against this earlier state.
            var currentCoreRangelessTableOfRef = (ITableRefRangeAttribute)newColorRangeTable.LanvemexClone();

            // ToList takes a snapshot so that entries can be removed while iterating; every entry
            // is removed and the table is rebuilt from nothing.
            foreach (var coreRangeItem in newColorRangeTable.ToList())
                newColorRangeTable.Remove(coreRangeItem.Key);

            // The shape line is found with NearestLinesViewModel from the first position of the
            // base shape element; if that gives null, the lookup falls back to
            // NearestShapeMarkViewModel.
            var firstSelectedShape = TableItemSelectViewModelsBusiness.NearestLinesViewModel(aua,
                    aud.SingleShape.BaseShapeElement.Positions.First(), aud.TableShapeLineViewModel.DataTable);
            ITableItemRefShapeLine currentRowShapeLine;
            if (firstSelectedShape != null)
            {
                currentRowShapeLine = aud.TableShapeLineViewModel.DataTable[firstSelectedShape.Key];
            }
            else
            {
                var firstSelectedShapeMark = TableItemSelectViewModelsBusiness.NearestShapeMarkViewModel(aua,
                        aud.SingleShape.BaseShapeElement.Positions.First(), aud.TableShapeLineViewModel.DataTable);
                currentRowShapeLine = aud.TableShapeLineViewModel.DataTable[firstSelectedShapeMark.Key];
            }
            // A null result from the DataTable indexer stops the rebuild with an
            // InvalidOperationException carrying Message059.
            if (currentRowShapeLine == null)
                throw new InvalidOperationException(LocalResources.Message059); // 例外

            // Early exit: no selected items, and the linking row is either off or has no stitch
            // length key; the line's RangeAttributeKey is reset to Empty and the table stays
            // empty.
            if (tableItemsShowingLines.Any() == false
                && (aud.FabricPieceViewModel.LinkingRowPosition == LinkingRowPositionKind.None
                    || aud.FabricPieceViewModel.LinkingRowStitchLengthKey.Key == Key16.Empty.Key))
            {
                aud.GetShapeLineItemViewModel(currentRowShapeLine).RangeAttributeKey = Key16.Empty;
                return false;
            }
            // The main key comes from the emptied table and is used three times: as the item key,
            // as its ColorKey and as the shape line's RangeAttributeKey, which ties the line to
            // this color entry.
            var newColor = newColorRangeTable.GetNextFreeMainKey();
            var rangeAccessor = newColorRangeTable.CreateItem(newColor);
            rangeAccessor.ColorKey = newColor;
            newColorRangeTable.Add(rangeAccessor);
            aud.GetShapeLineItemViewModel(currentRowShapeLine).RangeAttributeKey = newColor;
            // Supplies the control data that is copied into writable stitch length values for the
            // front and rear settings below.
            var controlDataSource = DependencyInjectionFactory.GetInstance<IDefaultControlDataOfState>(); // ControlData
            if (tableItemsShowingLines.Any())
            {
                // Outer key is the knitting range key and inner key is its UserKey; selected items
                // sharing both keys are merged into one range entry holding several SpecificRows.
                var rangeItemsLocated = new Dictionary<Key16, Dictionary<Key16, ITableItemRefRangeAttribute>>();
                foreach (var tableItem in tableItemsShowingLines)
                {
                    // Items whose EndRow is zero or negative cover no rows and are skipped.
                    if (tableItem.EndRow <= 0) continue;
                    var knittingRange = tableItem.KnittingRange;
                    if (!rangeItemsLocated.Keys.Contains(tableItem.KnittingRange.Key)) { rangeItemsLocated.Add(tableItem.KnittingRange.Key, new Dictionary<Key16, ITableItemRefRangeAttribute>()); }
                    var rangeItemLocateds = rangeItemsLocated[tableItem.KnittingRange.Key];
                    // A StartRow of zero or less is clamped to 1; for example StartRow 0 and
                    // EndRow 12 give the row range 1..12.
                    var rangeFrom = (ushort)(tableItem.StartRow <= 0 ? 1 : tableItem.StartRow);
                    var rangeTo = (ushort)tableItem.EndRow;
                    if (!rangeItemLocateds.Keys.Contains(knittingRange.UserKey))
                    {
                        // Sub entries get keys under the main color key, and their ColorKey is set
                        // to that sub key rather than to the main key.
                        var newRangeKey = newColorRangeTable.GetNextFreeSubKey(newColor); // 新規設定用の範囲キーを取得
                        rangeAccessor = newColorRangeTable.CreateItem(newRangeKey);
                        rangeAccessor.ColorKey = newRangeKey;
                        rangeAccessor.TargetRowKind = TargetRowKind.Specific;
                        rangeAccessor.KnittingRangeTypeKey = tableItem.KnittingRange.Key;
                        // Stitch length is copied from the knitting range only when its key is
                        // non-zero; with a zero key the entry carries no front (or rear) stitch
                        // length.
                        if (knittingRange.StitchLengthFrontKey.Key != 0)
                        {
                            var controlDataStitchLengthFrontRw =
                                (IControlDataStitchLengthFrontRw)
                                controlDataSource.Get(ControlDataKind.StitchLengthFront).GetWriteable();
                            controlDataStitchLengthFrontRw.Key = knittingRange.StitchLengthFrontKey;
                            rangeAccessor.SetControlDataValue(controlDataStitchLengthFrontRw);
                        }
                        if (knittingRange.StitchLengthRearKey.Key != 0)
                        {
                            var controlDataStitchLengthRearRw =
                                (IControlDataStitchLengthRearRw)
                                controlDataSource.Get(ControlDataKind.StitchLengthRear).GetWriteable();
                            controlDataStitchLengthRearRw.Key = knittingRange.StitchLengthRearKey;
                            rangeAccessor.SetControlDataValue(controlDataStitchLengthRearRw);
                        }
                        rangeAccessor.Description = knittingRange.Description;
                        rangeAccessor.TargetRowNumber = knittingRange.TargetRowNumber;
                        rangeAccessor.UserKey = knittingRange.UserKey;
                        // SpecificRows is copied into a list, extended and written back as a new
                        // array, so the property is replaced rather than changed in place.
                        var rangeSequenceListOfShape = rangeAccessor.SpecificRows.ToList();
                        rangeSequenceListOfShape.Add(new Range<ushort> { From = rangeFrom, To = rangeTo });
                        rangeAccessor.SpecificRows = rangeSequenceListOfShape.ToArray();
                        // Recording the entry here makes later items with the same range and
                        // UserKey go to the else branch and append rows instead of creating a
                        // second entry.
                        rangeItemLocateds.Add(knittingRange.UserKey, rangeAccessor);
                        newColorRangeTable.Add(rangeAccessor);
                    }
                    else
                    {
                        // For example, two selected items of the same range with rows 1..10 and
                        // 20..30 produce one entry whose SpecificRows are [1..10, 20..30].
                        var alreadyRange = rangeItemLocateds[knittingRange.UserKey];
                        var alreadyRnageList = alreadyRange.SpecificRows.ToList();
                        alreadyRnageList.Add(new Range<ushort> { From = rangeFrom, To = rangeTo });
                        alreadyRange.SpecificRows = alreadyRnageList.ToArray();
                    }
                }

                // A second pass over the merged entries; ContainsKey keeps an entry already added
                // above from being added twice.
                foreach (var rangeItem in rangeItemsLocated.SelectMany(pair => pair.Value))
                {
                    if (!newColorRangeTable.ContainsKey(rangeItem.Value.Key))
                        newColorRangeTable.Add(rangeItem.Value);
                }
            }

            // A linking-row entry is added only when a linking position is chosen and a stitch
            // length key is set.
            if (aud.FabricPieceViewModel.LinkingRowPosition != LinkingRowPositionKind.None
                && aud.FabricPieceViewModel.LinkingRowStitchLengthKey.Key != Key16.Empty.Key)
            {
                var leftHeight = 0;
                var rightHeight = 0;
                var maxLeftHeight = 0;
                var maxRightHeight = 0;
                // Heights are summed separately for left-half and right-half linking lines in
                // ShapeLineOrder; lines in neither half are ignored, and the larger running
                // maximum becomes maxHeight.
                foreach (var shapeLine in aud.TableShapeLineViewModel.Items
                    .Where(IsLinkingShapeLine).OrderBy(ShapeLineOrder))
                {
                    if (shapeLine.LineLocationForMainLine == Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf)
                    {
                        leftHeight += shapeLine.LineSizeYInStitches;
                        if (leftHeight > maxLeftHeight) { maxLeftHeight = leftHeight; }
                    }
                    if (shapeLine.LineLocationForMainLine == Lanvemex.Components.Data.PatternData.Shape.LineLocation.RightHalf)
                    {
                        rightHeight += shapeLine.LineSizeYInStitches;
                        if (rightHeight > maxRightHeight) { maxRightHeight = rightHeight; }
                    }
                }
                var maxHeight = Math.Max(maxLeftHeight, maxRightHeight);
                var endRow = -1;
                var startRow = -1;
                // Rows are counted from the top of the shape height; for example maxHeight 120
                // with Penultimate gives endRow 119, and SecondAndPenultimate gives endRow 119
                // with startRow 1. Position kinds not listed leave both values at -1, and no entry
                // is added.
                switch (aud.FabricPieceViewModel.LinkingRowPosition)
                {
                    case LinkingRowPositionKind.Last:
                        endRow = maxHeight;
                        break;
                    case LinkingRowPositionKind.Penultimate:
                        endRow = maxHeight - 1;
                        break;
                    case LinkingRowPositionKind.Antepenultimate:
                        endRow = maxHeight - 2;
                        break;
                    case LinkingRowPositionKind.FirstAndLast:
                        endRow = maxHeight;
                        startRow = 1;
                        break;
                    case LinkingRowPositionKind.SecondAndPenultimate:
                        endRow = maxHeight - 1;
                        startRow = 1;
                        break;
                    case LinkingRowPositionKind.ThirdAndAntepenultimate:
                        endRow = maxHeight - 2;
                        startRow = 1;
                        break;
                }

                if (endRow != -1 || startRow != -1)
                {
                    var newRangeKeyEnd = newColorRangeTable.GetNextFreeSubKey(newColor); // 新規設定用の範囲キーを取得
                    rangeAccessor = newColorRangeTable.CreateItem(newRangeKeyEnd);
                    rangeAccessor.ColorKey = newRangeKeyEnd;
                    rangeAccessor.TargetRowKind = TargetRowKind.Specific;
                    // One linking stitch length key is written to both the front and the rear
                    // stitch length of the entry.
                    if (aud.FabricPieceViewModel.LinkingRowStitchLengthKey.Key != 0)
                    {
                        var controlDataStitchLengthFrontRw =
                            (IControlDataStitchLengthFrontRw)
                            controlDataSource.Get(ControlDataKind.StitchLengthFront).GetWriteable();
                        controlDataStitchLengthFrontRw.Key = aud.FabricPieceViewModel.LinkingRowStitchLengthKey;
                        rangeAccessor.SetControlDataValue(controlDataStitchLengthFrontRw);
                        var controlDataStitchLengthRearRw =
                            (IControlDataStitchLengthRearRw)
                            controlDataSource.Get(ControlDataKind.StitchLengthRear).GetWriteable();
                        controlDataStitchLengthRearRw.Key = aud.FabricPieceViewModel.LinkingRowStitchLengthKey;
                        rangeAccessor.SetControlDataValue(controlDataStitchLengthRearRw);
                    }
                    // endRow can be negative when maxHeight is small (maxHeight 1 with
                    // Antepenultimate gives -1); the >= 0 check keeps such rows out and keeps
                    // negative values away from the ushort cast.
                    if (endRow != -1 && endRow >= 0)
                    {
                        var rangeSequenceListOfShapeEnd = rangeAccessor.SpecificRows.ToList();
                        rangeSequenceListOfShapeEnd.Add(new Range<ushort> { From = (ushort)endRow, To = (ushort)endRow });
                        rangeAccessor.SpecificRows = rangeSequenceListOfShapeEnd.ToArray();
                    }
                    // The start row is appended after the end row, so SpecificRows reads [end,
                    // start]; this order matters for the positional comparison below.
                    if (startRow != -1 && startRow >= 0)
                    {
                        var rangeSequenceListOfShapeStart = rangeAccessor.SpecificRows.ToList();
                        rangeSequenceListOfShapeStart.Add(new Range<ushort> { From = (ushort)startRow, To = (ushort)startRow });
                        rangeAccessor.SpecificRows = rangeSequenceListOfShapeStart.ToArray();
                    }
                    newColorRangeTable.Add(rangeAccessor);
                }
            }

            // A change is reported if the entry counts differ, a key is missing, a ColorKey
            // differs, or the SpecificRows differ in count or in From/To at any position. Rows in
            // a different order count as a change; descriptions, UserKey and control data are not
            // compared.
            if (currentCoreRangelessTableOfRef != null)
            {
                if (currentCoreRangelessTableOfRef.Count != newColorRangeTable.Count)
                    return true;
                foreach (var rangeItem in newColorRangeTable.ToList())
                {
                    if (!currentCoreRangelessTableOfRef.ContainsKey(rangeItem.Key))
                        return true;
                    var oldRangeItem = currentCoreRangelessTableOfRef[rangeItem.Key];
                    if (rangeItem.ColorKey.Key != oldRangeItem.ColorKey.Key)
                        return true;
                    if (rangeItem.SpecificRows.Count() != oldRangeItem.SpecificRows.Count())
                        return true;
                    var rangeList = rangeItem.SpecificRows.ToList();
                    var oldRangeList = oldRangeItem.SpecificRows.ToList();
                    for (var index = 0; index < rangeItem.SpecificRows.Count(); index++)
                    {
                        if (rangeList[index].From != oldRangeList[index].From || rangeList[index].To != oldRangeList[index].To)
                            return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 2つの目付が同じかどうか.
        /// </summary>
        private static bool IsSameStitchDensity(ITableItemStitchDensityViewModel first, ITableItemStitchDensityViewModel second)
        {
            // Either argument null gives false, including when both are null.
            if (first == null || second == null)
                return false;
            // The same instance counts as equal without comparing values.
            if (first == second)
                return true;
            // Needles are compared first and Rows only when Needles match; both must be equal for
            // a true result.
            var density = first.Needles;
            if (density.Equals(second.Needles))
            {
                density = first.Rows;
                if (density.Equals(second.Rows))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 編み範囲の配置データから目付ごとのセグメントを作成する.
        /// </summary>
        private PlacementSegments CreateKnittingRangeSegments(bool resetPlacement, IKnittingRangePlacementDataViewModel placementData)
        {
            // The reset makes the placement follow the shape from position 0 with no line or mark;
            // it runs before the empty-key check, so it stays in effect even when null is
            // returned.
            if (resetPlacement)
            {
                placementData.Placement.IsFollowingShape = true;
                placementData.Placement.Position = 0.0;
                placementData.Placement.ShapeLineIndex = -1;
                placementData.Placement.ShapeLine = null;
                placementData.Placement.ShapeMark = null;
            }
            var positionInfo = placementData.TableItemPositionInfoBaseViewModel;
            var knittingRange = placementData.KnittingRangeViewModel;
            var result = new PlacementSegments(knittingRange, placementData);
            var segments = new List<KnittingRangeSegment>();
            // A placement without a knitting range table item produces no segments.
            if (placementData.KnittingRangeTableItemKey.Key == Key16.Empty.Key)
                return null;

            // top and bottom are vertical positions in cm; bottom is set only on the reversed and
            // fixed-position paths, because only the reversed segment loop reads it.
            double top;
            double bottom = 0.0;
            if (placementData.Placement.IsFollowingShape)
            {
                if (!placementData.IsReversed)
                {
                    if (placementData.ShapeMarkKey.Key == Key16.Empty.Key)
                    {
                        // A NaN absolute position falls back to the target position; the reference
                        // offset is added in both cases.
                        top = !double.IsNaN(positionInfo.AbsolutePositionInCm.Y)
                            ? positionInfo.AbsolutePositionInCm.Y + placementData.OffsetToReferencePoint
                            : positionInfo.TargetPositionInCm.Y + placementData.OffsetToReferencePoint;
                    }
                    else
                    {
                        top = placementData.ShapeMarkViewModel.AbsolutePositionInCm.Y + placementData.OffsetToReferencePoint;
                    }
                }
                else
                {
                    if (placementData.ShapeMarkKey.Key == Key16.Empty.Key)
                    {
                        // Reversed ranges grow upward from the reference point; for example anchor
                        // Y 10, offset 2 and height 5 give top 7 and bottom 12.
                        top = !double.IsNaN(positionInfo.AbsolutePositionInCm.Y)
                            ? positionInfo.AbsolutePositionInCm.Y + placementData.OffsetToReferencePoint - placementData.Height.Height
                            : positionInfo.TargetPositionInCm.Y + placementData.OffsetToReferencePoint - placementData.Height.Height;
                        bottom = top + placementData.Height.Height;
                    }
                    else
                    {
                        var shapeMark = placementData.ShapeMarkViewModel;
                        top = shapeMark.AbsolutePositionInCm.Y + placementData.OffsetToReferencePoint - placementData.Height.Height;
                        bottom = shapeMark.AbsolutePositionInCm.Y + placementData.OffsetToReferencePoint;
                    }
                }
            }
            else
            {
                // When not following the shape, the stored Position is the top and the height is
                // added below it.
                top = placementData.Placement.Position;
                bottom = top + placementData.Height.Height;
            }

            // Without sub range types the whole height becomes one segment; a height of zero or
            // fewer stitches gives null, and a missing stitch density falls back to the fabric
            // piece's pattern density.
            if (!placementData.SubKnittingRangeTypeHeightsNew.Any())
            {
                var stitchDensity = placementData.KnittingRangeViewModel.StitchDensityViewModel;
                if (placementData.Height.HeightInStitches <= 0)
                    return null;
                if (stitchDensity == null)
                    stitchDensity = positionInfo.SingleShapeViewModel.FabricPieceViewModel.StitchDensityPatternViewModel;
                var singleSegment = new KnittingRangeSegment(top, top + placementData.Height.Height,
                    stitchDensity, placementData.Side, placementData);
                singleSegment.HeightInStitches = placementData.Height.HeightInStitches;
                singleSegment.Color = knittingRange.ItemColor;
                singleSegment.PlacementKind = placementData.IsInside;
                singleSegment.KnittingRange = placementData.KnittingRangeViewModel;
                segments.Add(singleSegment);
                result.Segments.Add(new KeyValuePair<ITableItemKnittingRangeViewModel, KnittingRangeSegment>(knittingRange, singleSegment));
                return result;
            }

            // Sub range types are cycled repeatedly until their stitch heights add up to the
            // placement height; reversed placements walk the list from last to first and stack
            // segments upward from bottom.
            var subIndex = 0;
            var isReversed = placementData.IsReversed;
            var knittedStitches = 0;
            var tableKnittingRange = aud.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel;
            var tableStitchDensity = aud.ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel;
            var stitchDensityTable = tableStitchDensity.Items;
            while (knittedStitches < placementData.Height.HeightInStitches)
            {
                for (var index = 0; index < placementData.SubKnittingRangeTypeHeightsNew.Count(); index++)
                {
                    // With three sub types, index 0, 1 and 2 map to heightIndex 2, 1 and 0 when
                    // reversed.
                    var heightIndex = isReversed ? placementData.SubKnittingRangeTypeHeightsNew.Count() - index - 1 : index;
                    var subKey = placementData.SubKnittingRangeTypeHeightsNew.ElementAt(heightIndex).Key;
                    var subKnittingRangetypeHeight = placementData.SubKnittingRangeTypeHeightsNew.First(height => height.Key.Equals(subKey));
                    var subKnittingRange = tableKnittingRange.Items.FirstOrDefault(item => item.Key.Equals(subKnittingRangetypeHeight.Key));
                    // A sub type key that has no knitting range table item stops the segmentation
                    // with an exception.
                    if (subKnittingRange == null)
                        throw new InvalidOperationException();
                    var stitchDensitiyKey = subKnittingRange.StitchDensityKey;
                    var subStitchDensityKey = subKnittingRange.StitchDensityKey;
                    // Vertical density falls back to the fabric piece's pattern density key when
                    // the sub range has none; First then throws if that key is not in the density
                    // table.
                    var densityKey = !subStitchDensityKey.Equals(Key16.Empty)
                        ? subKnittingRange.StitchDensityKey
                        : aud.FabricPieceViewModel.StitchDensityPatternKey;
                    var verticalDensity = stitchDensityTable.First(density => density.Key.Equals(densityKey)).Rows;
                    var unitLength = aud.StitchDensityTo;
                    subIndex += 1;
                    // The last piece is trimmed to the stitches still left; for example a total of
                    // 25 with sub heights 10 and 8 gives 10, 8 and then 7 from the first sub type
                    // again.
                    var heightInStitches = Math.Min(subKnittingRangetypeHeight.HeightInStitches,
                        placementData.Height.HeightInStitches - knittedStitches);
                    // Stitches become cm through the row density; for example 10 stitches with
                    // StitchDensityTo 10 and 20 rows give 5.
                    var height = heightInStitches * unitLength / verticalDensity;
                    // The segment's density object uses the sub range's own key and, if that is
                    // not found, falls back to the fabric piece's pattern density view model.
                    var stitchDensity = tableStitchDensity.Items.FirstOrDefault(density => density.Key.Equals(stitchDensitiyKey))
                        ?? positionInfo.SingleShapeViewModel.FabricPieceViewModel.StitchDensityPatternViewModel;
                    if (isReversed)
                    {
                        var subSegment = new KnittingRangeSegment(bottom - height, bottom, stitchDensity, placementData.Side, placementData);
                        subSegment.HeightInStitches = heightInStitches;
                        subSegment.Color = subKnittingRange.ItemColor;
                        subSegment.SubIndex = subIndex;
                        subSegment.PlacementKind = placementData.IsInside;
                        subSegment.KnittingRange = subKnittingRange;
                        segments.Add(subSegment);
                        bottom -= height;
                    }
                    else
                    {
                        var subSegment = new KnittingRangeSegment(top, top + height, stitchDensity, placementData.Side, placementData);
                        subSegment.HeightInStitches = heightInStitches;
                        subSegment.Color = subKnittingRange.ItemColor;
                        subSegment.SubIndex = subIndex;
                        subSegment.PlacementKind = placementData.IsInside;
                        subSegment.KnittingRange = subKnittingRange;
                        segments.Add(subSegment);
                        top += height;
                    }
                    knittedStitches += heightInStitches;
                    // Leaves the for loop as soon as the total is reached, and the while condition
                    // then ends the outer loop.
                    if (knittedStitches >= placementData.Height.HeightInStitches)
                        break;
                }
            }

            // Sorting by Top lists reversed segments, which were created bottom-up, from the top
            // down; SubIndex still records the order in which they were created.
            foreach (var orderedSegment in segments.OrderBy(item => item.Top).ToList())
            {
                result.Segments.Add(new KeyValuePair<ITableItemKnittingRangeViewModel, KnittingRangeSegment>(orderedSegment.KnittingRange, orderedSegment));
            }
            return result;
        }
    }
}
