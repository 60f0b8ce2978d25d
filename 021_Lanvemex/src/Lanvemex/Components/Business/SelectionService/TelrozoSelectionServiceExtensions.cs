/*
 * Resets every selection list of the selection service by assigning each one an empty sequence of
 * its own item type.
 */
namespace Lanvemex.Components.Business.SelectionService
{
   using System.Linq;

   using Lanvemex.Components.ViewModelFactory;

   /// <summary>
   /// Helpers on the selection service.
   /// </summary>
   public static class TelrozoSelectionServiceExtensions
   {
      /// <summary>
      /// Empties every selection list of the service, each one on its own, as its owner goes away.
      /// </summary>
      public static void Clear(this ITelrozoSelectionService selectionService)
      {
         // Each list gets a fresh Enumerable.Empty of its own view model type. The three shape
         // line lists share ITableItemShapeLineViewModel and the two shape mark lists share
         // ITableItemShapeMarkViewModel. Each assignment reads no other list, and any selection
         // list left out of this method keeps its items after Clear.
         selectionService.SelectedShapeLineViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeLineViewModel>();
         selectionService.SelectedShapeSubLineViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeLineViewModel>();
         selectionService.SelectedShapeLinePointViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeLineViewModel>();
         selectionService.SelectedLineDependentShapeMarkViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeMarkViewModel>();
         selectionService.SelectedFreeShapeMarkViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeMarkViewModel>();
         selectionService.SelectedShapeElementViewModels.SelectedItems = Enumerable.Empty<IShapeElementViewModel>();
         selectionService.SelectedConcreteDimensioningViewModels.SelectedItems = Enumerable.Empty<IConcreteDimensioningViewModel>();
         selectionService.SelectedControlDimensioningViewModels.SelectedItems = Enumerable.Empty<ITableItemControlDimensioningViewModel>();
         selectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItems = Enumerable.Empty<IKnittingRangePlacementDataViewModel>();
         selectionService.SelectedMeasurementViewModels.SelectedItems = Enumerable.Empty<ITableItemMeasurementViewModel>();
         selectionService.SelectedFormulaViewModels.SelectedItems = Enumerable.Empty<ITableItemFormulaViewModel>();
         selectionService.SelectedGradingPointsGroupsViewModels.SelectedItems = Enumerable.Empty<ITableItemGradingPointGroupingViewModel>();
      }
   }
}
