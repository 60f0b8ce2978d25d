namespace Lanvemex.Components.Business
{
   using Lanvemex.Components.Data.PatternData.Tables;
   using Lanvemex.Components.ViewModelFactory;

   /// <summary>
   /// Knitting ranges of a shape, with main items, sub items and their order.
   /// </summary>
   public interface IKnittingRangeBusiness
   {
      /// <summary>
      /// Updates the knittingRange ItemList.
      /// </summary>
      /// <param name="changedTableItemKnittingRangeViewModel">The changed knittingRange item view model.</param>
      /// <param name="changedValue">The changed value.</param>
      void UpdateKnittingRange(ITableItemKnittingRangeViewModel changedTableItemKnittingRangeViewModel, TableItemRefKnittingRangeProperties changedValue);

      /// <summary>
      /// Updates all knittingRanges.
      /// </summary>
      /// <param name="shapeDataViewModel">The shape data view model.</param>
      void UpdateAllKnittingRanges(IShapeDataViewModel shapeDataViewModel);

      /// <summary>
      /// Adds the KnittingRange Item.
      /// </summary>
      /// <param name="shapeDataViewModel">The shape data view model to add the item to.</param>
      /// <returns>The new <see cref="ITableItemKnittingRangeViewModel"/>.</returns>
      ITableItemKnittingRangeViewModel AddKnittingRangeItem(IShapeDataViewModel shapeDataViewModel);

      /// <summary>
      /// Removes knittingRange item list item .
      /// </summary>
      /// <param name="itemToRemove">The item to remove.</param>
      void RemoveKnittingRangeItem(ITableItemKnittingRangeViewModel itemToRemove);

      /// <summary>
      /// Adds a knittingRange sub item to the main item.
      /// </summary>
      /// <param name="mainItem">The knittingRange item view model to add a sub item to.</param>
      ITableItemKnittingRangeViewModel AddKnittingRangeSubItem(ITableItemKnittingRangeViewModel mainItem);

      /// <summary>
      /// Moves the knittingRange item list item.
      /// </summary>
      /// <param name="source">The source knittingRange item list item.</param>
      /// <param name="target">The target item for moving the source.</param>
      void MoveKnittingRangeItem(ITableItemKnittingRangeViewModel source, ITableItemKnittingRangeViewModel target);

      /// <summary>
      /// Recalculates the height of a placed knitting range after its measurement or formula changed.
      /// </summary>
      void RecalculateBodyItem(IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel, bool withUpdate);
   }
}
