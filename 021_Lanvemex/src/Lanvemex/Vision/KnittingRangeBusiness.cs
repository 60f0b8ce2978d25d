using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Vision
{
    /// <summary>Business component to handle knitting range behavior.</summary>
    internal sealed class KnittingRangeBusiness : IKnittingRangeBusiness
    {
        private readonly global::Lanvemex.Components.Business.PatternBusiness asm;

        public KnittingRangeBusiness(global::Lanvemex.Components.Business.PatternBusiness assembly)
        {
            this.asm = assembly;
        }

        /// <summary>
        /// This method adjust the viewmodel based on the updated value
        /// </summary>
        public void UpdateKnittingRange(ITableItemKnittingRangeViewModel changedTableItemKnittingRangeViewModel, TableItemRefKnittingRangeProperties changedValue)
        {
            switch (changedValue)
            {
                case TableItemRefKnittingRangeProperties.YarnColorKey:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.HeightInStitches:
                case TableItemRefKnittingRangeProperties.Ease:
                case TableItemRefKnittingRangeProperties.Factor:
                    CalculateNumberOfSubrangeCourses(changedTableItemKnittingRangeViewModel, true);
                    break;
                case TableItemRefKnittingRangeProperties.LinearHeightInCm:
                case TableItemRefKnittingRangeProperties.WidthCm:
                    // Length and width changes also recalculate the end of the range before the
                    // shape is synchronized.
                    CalculateNumberOfSubrangeCourses(changedTableItemKnittingRangeViewModel, true);
                    RecalculateEndKnittingRange(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.ContinuousKnitStitchesPerCm:
                    CalculateNumberOfSubrangeCourses(changedTableItemKnittingRangeViewModel, true);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.IsRoundedOnTours:
                case TableItemRefKnittingRangeProperties.NumberOfKnittingCourses:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.StrapContinuousKnitStitchWidth:
                case TableItemRefKnittingRangeProperties.NotMorphed:
                case TableItemRefKnittingRangeProperties.FillId:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.ManualNumberOfKnitStitches:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.YarnCarrier:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>This method refreshes all single shapes of the fabric pieces of a shape.</summary>
        public void UpdateAllKnittingRanges(IShapeDataViewModel shapeDataViewModel)
        {
            var fabricPieces = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items;

            // Get all single shapes of the fabric pieces.
            var singleShapes = fabricPieces.SelectMany(fp => fp.GetSingleShapeViewModels()).ToList();

            // Refresh each of the shapes.
            singleShapes.ForEach(this.RefreshShape);
        }

        private void RecalculateEndKnittingRange(ITableItemKnittingRangeViewModel subItem)
        {
            // End is only defaulted for a bind off range with sub items that has no end set yet;
            // an existing end is kept.
            if (subItem.SubTableItemKnittingRangeCollection.Any())
            {
                if (this.IsBindOff(subItem))
                {
                    var knittingRangeEnd = subItem.KnittingRangeEnd;
                    if (!knittingRangeEnd.HasValue)
                    {
                        subItem.KnittingRangeEnd = KnittingRangeEnd.End;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new knitting range
        /// </summary>
        public ITableItemKnittingRangeViewModel AddKnittingRangeItem(IShapeDataViewModel shapeDataViewModel)
        {
            var tableKnittingRangeViewModel = shapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel;
            var newKnittingRange = tableKnittingRangeViewModel.CreateItem();
            // New main ranges start without rounded construction, so no course rounding is
            // applied.
            newKnittingRange.IsRoundedOnTours = false;

            var newSubItem = tableKnittingRangeViewModel.AddItem(newKnittingRange);
            this.CalculateNumberOfSubrangeCourses(newSubItem, true);

            return newSubItem;
        }

        /// <summary>
        /// Adds a new sub knitting range based on a main knitting range
        /// </summary>
        public ITableItemKnittingRangeViewModel AddKnittingRangeSubItem(ITableItemKnittingRangeViewModel mainItem)
        {
            var tableKnittingRangeViewModel = mainItem.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel;
            var newKnittingRange = tableKnittingRangeViewModel.CreateItem();

            // The new sub item is placed after the existing sub items
            var newIndex = (ushort)(mainItem.SubTableItemKnittingRangeCollection.Count + 1);
            newKnittingRange.Key = new Key16().CreateKnittingRangeKey(mainItem.MainIndex, newIndex);
            newKnittingRange.Index = newIndex;
            newKnittingRange.UniqueId = Guid.NewGuid();
            // If the generated key already exists in the table, the key is raised by one until a
            // free key is found. The new key is built from the raw value only, so it may no longer
            // follow the KnittingRangeKey.Create layout.
            while (tableKnittingRangeViewModel.DataTable.ContainsKey(newKnittingRange.Key))
            {
                newKnittingRange.Key = new Key16((ushort)(newKnittingRange.Key.Key + 1));
            }

            // If the main item has no subitems, the new sub item takes over its settings and the main item is reset
            if (mainItem.SubTableItemKnittingRangeCollection.Count == 0)
            {
                newKnittingRange.FillId = mainItem.FillId;
                newKnittingRange.YarnColorKey = mainItem.YarnColorKey;
                newKnittingRange.StartSyringeId = mainItem.StartSyringeId;
                newKnittingRange.EndSyringeId = mainItem.EndSyringeId;
                newKnittingRange.StitchDensityKey = mainItem.StitchDensityKey;
                newKnittingRange.YarnId = mainItem.YarnId;
                newKnittingRange.YarnCarrierId = mainItem.YarnCarrierId;
                newKnittingRange.StitchLengthFrontKey = mainItem.StitchLengthFrontKey;
                newKnittingRange.TakeDownId = mainItem.TakeDownId;
                newKnittingRange.SpeedId = mainItem.SpeedId;
                mainItem.YarnColorKey = Key16.Empty;
                mainItem.FillId = new UnionKeyOrId(Guid.Empty, null, null);
                mainItem.StartSyringeId = null;
                mainItem.EndSyringeId = null;
                mainItem.StitchDensityKey = Key16.Empty;
                mainItem.YarnId = Key16.Empty;
                mainItem.YarnCarrierId = Key16.Empty;
                mainItem.StitchLengthFrontKey = Key16.Empty;
                mainItem.TakeDownId = Key16.Empty;
                mainItem.SpeedId = Key16.Empty;
            }

            // Every new sub item copies the main item's rounded construction flag, whether or not
            // it is the first.
            newKnittingRange.IsRoundedOnTours = mainItem.IsRoundedOnTours;
            var newSubItem = tableKnittingRangeViewModel.AddItem(newKnittingRange);

            // All knitting ranges of the fabric piece are renumbered, main items and sub items
            // alike, in their current index order. This closes any gap or duplicate left by the
            // provisional index, e.g. indices 0, 1, 3 become 0, 1, 2.
            var subItemsToSort = tableKnittingRangeViewModel.Items.Where(n => n.MainIndex == mainItem.MainIndex).OrderBy(n => n.Index).ToList();
            var newIndex2 = (ushort)0;

            // Updates the index of the sub items aligned in the new order
            while (newIndex2 < subItemsToSort.Count)
            {
                subItemsToSort[newIndex2].Index = newIndex2;
                ++newIndex2;
            }

            // This runs after the sub item is added, so the main item now has sub items and a bind
            // off main item without an end gets KnittingRangeEnd.End.
            this.RecalculateEndKnittingRange(mainItem);
            // This recalculates the new sub item and then, through recursion, its main item.
            this.CalculateNumberOfSubrangeCourses(newSubItem, true);

            return newSubItem;
        }

        /// <summary>
        /// Moves a knitting range item to a new position in the current shape
        /// </summary>
        public void MoveKnittingRangeItem(ITableItemKnittingRangeViewModel source, ITableItemKnittingRangeViewModel target)
        {
            // Moves are only allowed within one fabric piece; otherwise nothing changes.
            if (source.MainIndex != target.MainIndex)
            {
                return;
            }

            var tableItems = source.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items.Where(n => n.MainIndex == source.MainIndex).OrderBy(n => n.Index).ToList();
            tableItems.Remove(source);
            // The source is inserted at the target's old index after it has been removed from the
            // list. Moving downward therefore places it after the target, and moving upward places
            // it before the target.
            tableItems.Insert(target.Index, source);
            var counter = (ushort)0;
            while (counter < tableItems.Count)
            {
                tableItems[counter].Index = counter;
                ++counter;
            }

            // Only the moved item is recalculated, together with its main item when it is a sub
            // item.
            this.CalculateNumberOfSubrangeCourses(source, true);
        }

        /// <summary>
        /// Removes a knitting range item
        /// </summary>
        public void RemoveKnittingRangeItem(ITableItemKnittingRangeViewModel itemToRemove)
        {
            ITableItemKnittingRangeViewModel mainItem = null;
            var tableKnittingRangeViewModel = itemToRemove.TableKnittingRangeViewModel;
            // An item that is not in the table is ignored.
            if (!tableKnittingRangeViewModel.Items.Contains(itemToRemove))
            {
                return;
            }

            if (!itemToRemove.IsMainItem)
            {
                mainItem = itemToRemove.GetMainItem();

                // The main item takes over the settings of its last sub item
                if (mainItem.SubTableItemKnittingRangeCollection.Count == 1)
                {
                    mainItem.YarnColorKey = itemToRemove.YarnColorKey;
                    mainItem.FillId = itemToRemove.FillId;
                    mainItem.StitchDensityKey = itemToRemove.StitchDensityKey;
                    mainItem.YarnId = itemToRemove.YarnId;
                    mainItem.YarnCarrierId = itemToRemove.YarnCarrierId;
                    mainItem.StartSyringeId = itemToRemove.StartSyringeId;
                    mainItem.EndSyringeId = itemToRemove.EndSyringeId;
                    mainItem.IsRoundedOnTours = false;
                    mainItem.StitchLengthFrontKey = itemToRemove.StitchLengthFrontKey;
                    mainItem.TakeDownId = itemToRemove.TakeDownId;
                    mainItem.SpeedId = itemToRemove.SpeedId;
                }

                tableKnittingRangeViewModel.RemoveItem(itemToRemove);
                var tableItems = tableKnittingRangeViewModel.Items.Where(n => n.MainIndex == mainItem.MainIndex).OrderBy(n => n.Index).ToList();
                var counter = (ushort)0;
                while (counter < tableItems.Count)
                {
                    tableItems[counter].Index = counter;
                    ++counter;
                }
            }
            else
            {
                // The sub items are copied first, because removing them changes the collection
                // being iterated.
                var subItems = itemToRemove.SubTableItemKnittingRangeCollection.ToList();
                foreach (var item in subItems)
                {
                    tableKnittingRangeViewModel.RemoveItem(item);
                }

                tableKnittingRangeViewModel.RemoveItem(itemToRemove);
            }

            // Only the removal of a sub item leaves a main item whose totals must be recalculated.
            if (mainItem != null)
            {
                this.CalculateNumberOfSubrangeCourses(mainItem, true);
            }
        }

        /// <summary>
        /// After the measurement or formula of a placed knitting range changed, the placement's
        /// sub-range heights and its size are worked out again by the placement business.
        /// </summary>
        public void RecalculateBodyItem(IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel, bool withUpdate)
        {
            ((A.KnittingRangePlacementBusiness)this.asm.KnittingRangePlacementBusiness).UpdateKnittingRangePlacementSize(knittingRangePlacementDataViewModel, withUpdate);
        }

        #region Sub item calculation and helper methods

        internal void CalculateNumberOfSubrangeCourses(ITableItemKnittingRangeViewModel itemToCalculate, bool applyToModel = false)
        {
            if (this.IsBindOff(itemToCalculate))
            {
                // Bind off ranges never have a course count.
                itemToCalculate.HeightInStitches = null;
            }
            else
            {
                // If the item has not subitems, the calculation will be attempted without them.
                if (itemToCalculate.IsSubItem || (itemToCalculate.IsMainItem && itemToCalculate.SubTableItemKnittingRangeCollection.Any() == false))
                {
                    // A sub item, or a main item without sub items, gets its own extended course
                    // count multiplied by 2. For example, 5 gives 10 courses.
                    itemToCalculate.HeightInStitches = itemToCalculate.Factor * this.DoubleCoursesToY();
                }
                else
                {
                    // A main item's course count is unknown as soon as any of its sub items has no
                    // count.
                    if (itemToCalculate.SubTableItemKnittingRangeCollection.Any(n => n.HeightInStitches == null))
                    {
                        itemToCalculate.HeightInStitches = null;
                    }
                    else
                    {
                        // It will be calculated by adding up the separate sub ranges courses
                        var sum = itemToCalculate.SubTableItemKnittingRangeCollection.Sum(n => n.HeightInStitches.Value);
                        // The sum of the sub items is multiplied by the main item's extended
                        // count. For example, sub items with 10 and 12 courses and an extended
                        // count of 2 give 44.
                        itemToCalculate.HeightInStitches = itemToCalculate.Factor * sum;
                    }
                }

                // With rounded construction an odd number of courses is made even, except for main items with sub items.
                var remainder = itemToCalculate.IsMainItem && itemToCalculate.SubTableItemKnittingRangeCollection.Any() && !this.IsBindOff(itemToCalculate);
                if (itemToCalculate.IsRoundedOnTours && itemToCalculate.HeightInStitches.HasValue)
                {
                    var num = itemToCalculate.HeightInStitches.Value;
                    if (num % 2 != 0 && !remainder)
                    {
                        // With rounded construction an odd count is made even by adding one, e.g.
                        // 11 becomes 12.
                        itemToCalculate.HeightInStitches = new int?(itemToCalculate.HeightInStitches.Value + 1);
                    }
                }
            }

            // Knitting courses depend on HeightInStitches, so they must be recalculated after it.
            // After that the main item is recalculated, so its sums see the sub item's updated
            // values.
            this.RecalculateNumberOfKnittingCourses(itemToCalculate);
            if (itemToCalculate.IsSubItem)
            {
                var mainItem = itemToCalculate.GetMainItem();
                this.CalculateNumberOfSubrangeCourses(mainItem, applyToModel);
            }
        }

        internal bool IsBindOff(ITableItemKnittingRangeViewModel item)
        {
            return item.BindOffStartEdge != null || item.BindOffEndEdge != null;
        }

        private void RecalculateNumberOfKnittingCourses(ITableItemKnittingRangeViewModel changedItem)
        {
            if (this.IsBindOff(changedItem))
            {
                changedItem.NumberOfKnittingCourses = null;
            }
            else if (changedItem.StitchDensityKey.Key != Key16.Empty.Key && (changedItem.IsSubItem || (changedItem.IsMainItem && !changedItem.SubTableItemKnittingRangeCollection.Any())))
            {
                // The knitting courses are derived from the number of courses and the course height ratio
                // (the course height of the fabric piece the range is placed on over that of the range's
                // stitch density, at one reference length: the range's rows over the piece's; none
                // while the range is not placed)
                double? ratio = changedItem.StitchDensityViewModel.Rows / changedItem.TopTableItemFabricPieceViewModel?.StitchDensityPatternViewModel?.Rows;
                var numberOfCourses = changedItem.HeightInStitches;
                changedItem.NumberOfKnittingCourses = numberOfCourses.HasValue ? ratio * numberOfCourses.Value : null;
            }
            else if (changedItem.IsSubItem)
            {
                changedItem.NumberOfKnittingCourses = null;
            }
            else if (changedItem.SubTableItemKnittingRangeCollection.Count == 0)
            {
                // Without subitems it is not possible to calculate the correct number of knitting courses.
                changedItem.NumberOfKnittingCourses = null;
            }
            else if (changedItem.SubTableItemKnittingRangeCollection.Any(n => n.NumberOfKnittingCourses == null))
            {
                changedItem.NumberOfKnittingCourses = null;
            }
            else
            {
                // To get the correct number of courses the sub total of courses is needed
                var subTotalNumOfKnittingCourses = changedItem.SubTableItemKnittingRangeCollection.Sum(n => n.NumberOfKnittingCourses.Value);
                changedItem.NumberOfKnittingCourses = new double?(changedItem.Factor * subTotalNumOfKnittingCourses);
            }

            // Updates the placements of the main item and the shapes they are placed on.
            if (changedItem.IsMainItem)
            {
                var placements = changedItem.GetKnittingRangeUsages();
                foreach (var placementData in placements)
                {
                    // Ignore is set for each placement update and reset to None after it, so the
                    // knitting range placement is not processed again during its own update.
                    this.asm.IgnoreMode = Ignore.KnittingRangePlacement;
                    ((A.KnittingRangePlacementBusiness)this.asm.KnittingRangePlacementBusiness).UpdateKnittingRangePlacementSize(placementData, true);
                    this.asm.IgnoreMode = Ignore.None;
                }

                // Distinct makes sure a shape holding several placements of this range is updated
                // only once.
                var shapesToUpdate = placements.Select(n => n.TableItemPositionInfoBaseViewModel.SingleShapeViewModel).Distinct();
                foreach (var singleShape in shapesToUpdate)
                {
                    this.asm.ShapesBusiness.UpdateShapeLine(singleShape, true, false, false, null);
                }
            }
        }

        private int DoubleCoursesToY()
        {
            return 2;
        }

        #endregion

        #region Refresh business logic

        /// <summary>
        /// Refreshes the shapes on which the main item of the changed knitting range is placed.
        /// </summary>
        private void RefreshPlacements(ITableItemKnittingRangeViewModel changedTableItemKnittingRangeViewModel)
        {
            // Placements belong to the main item, so a change on a sub item refreshes the shapes
            // of its main item.
            var mainItem = changedTableItemKnittingRangeViewModel.GetMainItem();

            foreach (var placementData in mainItem.GetKnittingRangeUsages())
            {
                var positionInfo = placementData.TableItemPositionInfoBaseViewModel;
                this.asm.ShapesBusiness.UpdateShapeLine(positionInfo.SingleShapeViewModel, false, false, false, null);
            }
        }

        private void RefreshShape(ISingleShapeViewModel ssVM)
        {
            this.asm.ShapesBusiness.UpdateShapeLine(ssVM, false, false, false, null);
        }

        #endregion
    }
}
