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
        private readonly VisionAssembly asm;

        public KnittingRangeBusiness(VisionAssembly assembly)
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
                case TableItemRefKnittingRangeProperties.Color:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    break;
                case TableItemRefKnittingRangeProperties.NumberOfCourses:
                case TableItemRefKnittingRangeProperties.Ease:
                case TableItemRefKnittingRangeProperties.Repetitions:
                    CalculateNumberOfSubrangeCourses(changedTableItemKnittingRangeViewModel, true);
                    break;
                case TableItemRefKnittingRangeProperties.LenthCm:
                case TableItemRefKnittingRangeProperties.WidthCm:
                    // Length and width changes also recalculate the end of the range before the
                    // shape is synchronized.
                    CalculateNumberOfSubrangeCourses(changedTableItemKnittingRangeViewModel, true);
                    RecalculateEndKnittingRange(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.GetShapeDataViewModel());
                    break;
                case TableItemRefKnittingRangeProperties.ContinuousKnitStitchesPerCm:
                    CalculateNumberOfSubrangeCourses(changedTableItemKnittingRangeViewModel, true);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.GetShapeDataViewModel());
                    break;
                case TableItemRefKnittingRangeProperties.RoundedConstructionRecommended:
                case TableItemRefKnittingRangeProperties.NumberOfKnittingCourses:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.GetShapeDataViewModel());
                    break;
                case TableItemRefKnittingRangeProperties.StrapContinuousKnitStitchWidth:
                case TableItemRefKnittingRangeProperties.NotMorphed:
                case TableItemRefKnittingRangeProperties.KnittingTechnology:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.GetShapeDataViewModel());
                    break;
                case TableItemRefKnittingRangeProperties.ManualNumberOfKnitStitches:
                    RefreshPlacements(changedTableItemKnittingRangeViewModel);
                    this.asm.DirectSync(changedTableItemKnittingRangeViewModel.GetShapeDataViewModel());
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
            var fabricPieces = shapeDataViewModel.TableViewModels.GetTableFabricPieceViewModel().SubItems;

            // Get all single shapes of the fabric pieces.
            var singleShapes = fabricPieces.SelectMany(fp => fp.GetSeparateShapes()).ToList();

            // Refresh each of the shapes.
            singleShapes.ForEach(this.RefreshShape);
        }

        private void RecalculateEndKnittingRange(ITableItemKnittingRangeViewModel subItem)
        {
            // End is only defaulted for a bind off range with sub items that has no end set yet;
            // an existing end is kept.
            if (subItem.SubItems.Any())
            {
                if (this.IsBindOff(subItem))
                {
                    var knittingRangeEnd = subItem.End;
                    if (!knittingRangeEnd.HasValue)
                    {
                        subItem.End = KnittingRangeEnd.End;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new knitting range
        /// </summary>
        public ITableItemKnittingRangeViewModel AddKnittingRangeItem(IShapeDataViewModel shapeDataViewModel)
        {
            var tableKnittingRangeViewModel = shapeDataViewModel.TableViewModels.GetTableKnittingRangeViewModel();
            var newKnittingRange = tableKnittingRangeViewModel.NewRow();
            // New main ranges start without rounded construction, so no course rounding is
            // applied.
            newKnittingRange.RoundedConstructionRecommended = false;

            var newSubItem = tableKnittingRangeViewModel.AddKnittingRangeItem(newKnittingRange);
            this.CalculateNumberOfSubrangeCourses(newSubItem, true);

            return newSubItem;
        }

        /// <summary>
        /// Adds a new sub knitting range based on a main knitting range
        /// </summary>
        public ITableItemKnittingRangeViewModel AddKnittingRangeSubItem(ITableItemKnittingRangeViewModel mainItem)
        {
            var tableKnittingRangeViewModel = mainItem.GetShapeDataViewModel().TableViewModels.GetTableKnittingRangeViewModel();
            var newKnittingRange = tableKnittingRangeViewModel.NewRow();

            // The new sub item is placed after the existing sub items
            var newIndex = (ushort)(mainItem.SubItems.Count + 1);
            newKnittingRange.KnittingRangeId = KnittingRangeKey.Create(mainItem.KnittingRangeIdProperty, mainItem.ReferencedFabricPieceIdProperty, newIndex);
            newKnittingRange.KnittingRangeIndex = newIndex;
            newKnittingRange.UniqueId = Guid.NewGuid();
            // If the generated key already exists in the table, the key is raised by one until a
            // free key is found. The new key is built from the raw value only, so it may no longer
            // follow the KnittingRangeKey.Create layout.
            while (tableKnittingRangeViewModel.DataTableItemRef.ExistByKey(newKnittingRange.KnittingRangeId))
            {
                newKnittingRange.KnittingRangeId = new Key16((ushort)(newKnittingRange.KnittingRangeId.Key + 1));
            }

            // If the main item has no subitems, the new sub item takes over its settings and the main item is reset
            if (mainItem.SubItems.Count == 0)
            {
                newKnittingRange.KnittingTechnology = mainItem.KnittingTechnology;
                newKnittingRange.Color = mainItem.Color;
                newKnittingRange.StartSyringeId = mainItem.StartSyringeId;
                newKnittingRange.EndSyringeId = mainItem.EndSyringeId;
                newKnittingRange.StitchDensityId = mainItem.StitchDensityId;
                newKnittingRange.YarnId = mainItem.YarnId;
                newKnittingRange.YarnCarrierId = mainItem.YarnCarrierId;
                newKnittingRange.StitchLengthId = mainItem.StitchLengthId;
                newKnittingRange.TakeDownId = mainItem.TakeDownId;
                newKnittingRange.SpeedId = mainItem.SpeedId;
                mainItem.Color = Key16.Empty;
                mainItem.KnittingTechnology = new UnionKeyOrId(Guid.Empty, null, null);
                mainItem.StartSyringeId = null;
                mainItem.EndSyringeId = null;
                mainItem.StitchDensityId = Key16.Empty;
                mainItem.YarnId = Key16.Empty;
                mainItem.YarnCarrierId = Key16.Empty;
                mainItem.StitchLengthId = Key16.Empty;
                mainItem.TakeDownId = Key16.Empty;
                mainItem.SpeedId = Key16.Empty;
            }

            // Every new sub item copies the main item's rounded construction flag, whether or not
            // it is the first.
            newKnittingRange.RoundedConstructionRecommended = mainItem.RoundedConstructionRecommended;
            var newSubItem = tableKnittingRangeViewModel.AddKnittingRangeItem(newKnittingRange);

            // All knitting ranges of the fabric piece are renumbered, main items and sub items
            // alike, in their current index order. This closes any gap or duplicate left by the
            // provisional index, e.g. indices 0, 1, 3 become 0, 1, 2.
            var subItemsToSort = tableKnittingRangeViewModel.SubItems.Where(n => n.ReferencedFabricPieceIdProperty == mainItem.ReferencedFabricPieceIdProperty).OrderBy(n => n.KnittingRangeIndex).ToList();
            var newIndex2 = (ushort)0;

            // Updates the index of the sub items aligned in the new order
            while (newIndex2 < subItemsToSort.Count)
            {
                subItemsToSort[newIndex2].KnittingRangeIndex = newIndex2;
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
            if (source.ReferencedFabricPieceIdProperty != target.ReferencedFabricPieceIdProperty)
            {
                return;
            }

            var tableItems = source.GetShapeDataViewModel().TableViewModels.GetTableKnittingRangeViewModel().SubItems.Where(n => n.ReferencedFabricPieceIdProperty == source.ReferencedFabricPieceIdProperty).OrderBy(n => n.KnittingRangeIndex).ToList();
            tableItems.Remove(source);
            // The source is inserted at the target's old index after it has been removed from the
            // list. Moving downward therefore places it after the target, and moving upward places
            // it before the target.
            tableItems.Insert((int)target.KnittingRangeIndex, source);
            var counter = (ushort)0;
            while (counter < tableItems.Count)
            {
                tableItems[counter].KnittingRangeIndex = counter;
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
            var tableKnittingRangeViewModel = itemToRemove.GetTableKnittingRangeViewModel();
            // An item that is not in the table is ignored.
            if (!tableKnittingRangeViewModel.SubItems.Contains(itemToRemove))
            {
                return;
            }

            if (!itemToRemove.IsMainItem())
            {
                mainItem = itemToRemove.GetMainItem();

                // The main item takes over the settings of its last sub item
                if (mainItem.SubItems.Count == 1)
                {
                    mainItem.Color = itemToRemove.Color;
                    mainItem.KnittingTechnology = itemToRemove.KnittingTechnology;
                    mainItem.StitchDensityId = itemToRemove.StitchDensityId;
                    mainItem.YarnId = itemToRemove.YarnId;
                    mainItem.YarnCarrierId = itemToRemove.YarnCarrierId;
                    mainItem.StartSyringeId = itemToRemove.StartSyringeId;
                    mainItem.EndSyringeId = itemToRemove.EndSyringeId;
                    mainItem.RoundedConstructionRecommended = false;
                    mainItem.StitchLengthId = itemToRemove.StitchLengthId;
                    mainItem.TakeDownId = itemToRemove.TakeDownId;
                    mainItem.SpeedId = itemToRemove.SpeedId;
                }

                tableKnittingRangeViewModel.RemoveKnittingRangeItem(itemToRemove);
                var tableItems = tableKnittingRangeViewModel.SubItems.Where(n => n.ReferencedFabricPieceIdProperty == mainItem.ReferencedFabricPieceIdProperty).OrderBy(n => n.KnittingRangeIndex).ToList();
                var counter = (ushort)0;
                while (counter < tableItems.Count)
                {
                    tableItems[counter].KnittingRangeIndex = counter;
                    ++counter;
                }
            }
            else
            {
                // The sub items are copied first, because removing them changes the collection
                // being iterated.
                var subItems = itemToRemove.SubItems.ToList();
                foreach (var item in subItems)
                {
                    tableKnittingRangeViewModel.RemoveKnittingRangeItem(item);
                }

                tableKnittingRangeViewModel.RemoveKnittingRangeItem(itemToRemove);
            }

            // Only the removal of a sub item leaves a main item whose totals must be recalculated.
            if (mainItem != null)
            {
                this.CalculateNumberOfSubrangeCourses(mainItem, true);
            }
        }

        #region Sub item calculation and helper methods

        internal void CalculateNumberOfSubrangeCourses(ITableItemKnittingRangeViewModel itemToCalculate, bool applyToModel = false)
        {
            if (this.IsBindOff(itemToCalculate))
            {
                // Bind off ranges never have a course count.
                itemToCalculate.NumberOfCourses = null;
            }
            else
            {
                // If the item has not subitems, the calculation will be attempted without them.
                if (itemToCalculate.IsSubItem() || (itemToCalculate.IsMainItem() && itemToCalculate.SubItems.Any() == false))
                {
                    // A sub item, or a main item without sub items, gets its own extended course
                    // count multiplied by 2. For example, 5 gives 10 courses.
                    itemToCalculate.NumberOfCourses = itemToCalculate.GetNumberOfCoursesExtended() * this.DoubleCoursesToY();
                }
                else
                {
                    // A main item's course count is unknown as soon as any of its sub items has no
                    // count.
                    if (itemToCalculate.SubItems.Any(n => n.NumberOfCourses == null))
                    {
                        itemToCalculate.NumberOfCourses = null;
                    }
                    else
                    {
                        // It will be calculated by adding up the separate sub ranges courses
                        var sum = itemToCalculate.SubItems.Sum(n => n.NumberOfCourses.Value);
                        // The sum of the sub items is multiplied by the main item's extended
                        // count. For example, sub items with 10 and 12 courses and an extended
                        // count of 2 give 44.
                        itemToCalculate.NumberOfCourses = itemToCalculate.GetNumberOfCoursesExtended() * sum;
                    }
                }

                // With rounded construction an odd number of courses is made even, except for main items with sub items.
                var remainder = itemToCalculate.IsMainItem() && itemToCalculate.SubItems.Any() && !this.IsBindOff(itemToCalculate);
                if (itemToCalculate.RoundedConstructionRecommended && itemToCalculate.NumberOfCourses.HasValue)
                {
                    var num = itemToCalculate.NumberOfCourses.Value;
                    if (num % 2 != 0 && !remainder)
                    {
                        // With rounded construction an odd count is made even by adding one, e.g.
                        // 11 becomes 12.
                        itemToCalculate.NumberOfCourses = new int?(itemToCalculate.NumberOfCourses.Value + 1);
                    }
                }
            }

            // Knitting courses depend on NumberOfCourses, so they must be recalculated after it.
            // After that the main item is recalculated, so its sums see the sub item's updated
            // values.
            this.RecalculateNumberOfKnittingCourses(itemToCalculate);
            if (itemToCalculate.IsSubItem())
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
            else if (changedItem.StitchDensityId.Key != Key16.Empty.Key && (changedItem.IsSubItem() || (changedItem.IsMainItem() && !changedItem.SubItems.Any())))
            {
                // The knitting courses are derived from the number of courses and the course height ratio
                double ratio = changedItem.GetShapeDataViewModel().TableViewModels.GetTableMachineViewModel().CourseHeight / changedItem.StitchDensity.CourseHeight;
                var numberOfCourses = changedItem.NumberOfCourses;
                changedItem.NumberOfKnittingCourses = numberOfCourses.HasValue ? new double?(ratio * numberOfCourses.Value) : null;
            }
            else if (changedItem.IsSubItem())
            {
                changedItem.NumberOfKnittingCourses = null;
            }
            else if (changedItem.SubItems.Count == 0)
            {
                // Without subitems it is not possible to calculate the correct number of knitting courses.
                changedItem.NumberOfKnittingCourses = null;
            }
            else if (changedItem.SubItems.Any(n => n.NumberOfKnittingCourses == null))
            {
                changedItem.NumberOfKnittingCourses = null;
            }
            else
            {
                // To get the correct number of courses the sub total of courses is needed
                var subTotalNumOfKnittingCourses = changedItem.SubItems.Sum(n => n.NumberOfKnittingCourses.Value);
                changedItem.NumberOfKnittingCourses = new double?(changedItem.GetNumberOfCoursesExtended() * subTotalNumOfKnittingCourses);
            }

            // Updates the placements of the main item and the shapes they are placed on.
            if (changedItem.IsMainItem())
            {
                var placements = changedItem.KnittingRangePlacementDataReadOnly;
                foreach (var placementData in placements)
                {
                    // Ignore is set for each placement update and reset to None after it, so the
                    // knitting range placement is not processed again during its own update.
                    this.asm.Ignore = Ignore.KnittingRangePlacement;
                    this.asm.PlacementBusiness.UpdatePlacement(placementData, true);
                    this.asm.Ignore = Ignore.None;
                }

                // Distinct makes sure a shape holding several placements of this range is updated
                // only once.
                var shapesToUpdate = placements.Select(n => n.AsActiveTableItemRefPositionInfoBase().GetSingleShapeViewModel()).Distinct();
                foreach (var singleShape in shapesToUpdate)
                {
                    this.asm.Synchronization.UpdateSingleShape(singleShape, true, false, false, null);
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

            foreach (var placementData in mainItem.KnittingRangePlacementDataReadOnly)
            {
                var positionInfo = placementData.AsActiveTableItemRefPositionInfoBase();
                this.asm.Synchronization.RefreshShape(positionInfo.GetSingleShapeViewModel());
            }
        }

        private void RefreshShape(ISingleShapeViewModel ssVM)
        {
            this.asm.Synchronization.RefreshShape(ssVM);
        }

        #endregion
    }
}
