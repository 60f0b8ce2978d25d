namespace Lanvemex.Components.Business
{
   using System.Collections.Generic;

   using Lanvemex.Components.Data.PatternData.Tables;
   using Lanvemex.Components.ViewModelFactory;

   /// <summary>
   /// Placements tie a knitting range to a shape line or mark.
   /// </summary>
   public interface IKnittingRangePlacementBusiness
   {
      /// <summary>
      /// Creates the knittingRange placement .
      /// </summary>
      /// <param name="shapeLineOrMark">The shape line or mark which are placements referenced.</param>
      /// <param name="knittingRangeViewModel">The knittingRange view model.</param>
      /// <param name="isInside">if set to <c>true</c> [is inside].</param>
      /// <returns>
      /// The newly created <see cref="IKnittingRangePlacementDataViewModel" />.
      /// </returns>
      IKnittingRangePlacementDataViewModel CreateKnittingRangePlacementPresenter(ITableItemRefPositionInfoBaseViewModel shapeLineOrMark, ITableItemKnittingRangeViewModel knittingRangeViewModel, bool isInside);

      /// <summary>
      /// Removes the knittingRange placements .
      /// </summary>
      /// <param name="knittingRangePlacementsToRemove">The knittingRange placements to remove.</param>
      void RemoveKnittingRangePlacements(IList<IKnittingRangePlacementDataViewModel> knittingRangePlacementsToRemove);

      /// <summary>
      /// Updates the knittingRange placement .
      /// </summary>
      /// <param name="changedKnittingRangePlacementDataViewModel">The changed knittingRange placement data view model.</param>
      /// <param name="changedValue">The changed value.</param>
      void UpdateKnittingRangePlacement(IKnittingRangePlacementDataViewModel changedKnittingRangePlacementDataViewModel, KnittingRangePlacementDataProperties changedValue);
   }
}
