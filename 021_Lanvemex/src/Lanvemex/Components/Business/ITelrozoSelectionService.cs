/*
 * Exposes the current selection as typed collections of selected view models, one per kind of
 * shape item, plus ribbon commands. Most of the commands' names pair line or mark attributes with
 * other sizes or mirrored counterparts, and the rest navigate backward, forward and to the
 * mirrored item. It extends ICleanup. Its only methods publish a cleared selection and update the
 * can-execute functions.
 */
namespace Lanvemex.Components.Business
{
   using System.Collections.Generic;

   using Lanvemex.Components.Business.SelectionService;
   using Lanvemex.Components.Infrastructure;
   using Lanvemex.Components.UI;
   using Lanvemex.Components.ViewModelFactory;

   public partial interface ITelrozoSelectionService : ICleanup
   {
      #region Properties

      ActionRibbonCommand ApplyShapeLineAttributesInOtherSizesCommand { get; }

      ActionRibbonCommand ApplyShapeLineCurvePropertiesInOtherSizesCommand { get; }

      ActionRibbonCommand ApplyShapeMarkFreeInOtherSizesCommand { get; }

      ActionRibbonCommand ApplyShapeMarkLineDependedInOtherSizesCommand { get; }

      ActionRibbonCommand CopyShapeLineAttributesToMirroredShapeLineCommand { get; }

      ActionRibbonCommand CopyShapeMarkFreeAttributesToMirroredShapeMarkCommand { get; }

      ActionRibbonCommand CopyShapeMarkLineDependedToMirroredShapeLineCommand { get; }

      ActionRibbonCommand NavigateBackwardCommand { get; }

      ActionRibbonCommand NavigateForwardCommand { get; }

      ActionRibbonCommand NavigateMirroredCommand { get; }

      /// <summary>
      /// Maps each repository item to a sequence of repository items, keyed as the property name
      /// says by selected and overlapped shape items.
      /// </summary>
      IDictionary<IRepositoryItem, IEnumerable<IRepositoryItem>>
         SelectedAndOverlappedShapeItems { get; }

      ISelectedViewModels<IConcreteDimensioningViewModel>
         SelectedConcreteDimensioningViewModels { get; }

      ISelectedViewModels<ITableItemControlDimensioningViewModel>
         SelectedControlDimensioningViewModels { get; }

      ISelectedViewModels<ITableItemFormulaViewModel> SelectedFormulaViewModels { get; }

      /// <summary>
      /// Free and line-dependent shape marks are kept in two separate collections of the same view
      /// model type.
      /// </summary>
      ISelectedViewModels<ITableItemShapeMarkViewModel> SelectedFreeShapeMarkViewModels { get; }

      ISelectedViewModels<IKnittingRangePlacementDataViewModel>
         SelectedKnittingRangePlacementDataViewModels { get; }

      ISelectedViewModels<ITableItemShapeMarkViewModel>
         SelectedLineDependentShapeMarkViewModels { get; }

      ISelectedViewModels<ITableItemMeasurementViewModel> SelectedMeasurementViewModels { get; }

      ISelectedViewModels<IShapeElementViewModel> SelectedShapeElementViewModels { get; }

      /// <summary>
      /// Line points, lines and sub lines share one view model type, ITableItemShapeLineViewModel,
      /// but are held in three separate collections.
      /// </summary>
      ISelectedViewModels<ITableItemShapeLineViewModel> SelectedShapeLinePointViewModels { get; }

      ISelectedViewModels<ITableItemShapeLineViewModel> SelectedShapeLineViewModels { get; }

      ISelectedViewModels<ITableItemShapeLineViewModel> SelectedShapeSubLineViewModels { get; }

      ISelectedViewModels<ITableItemGradingPointGroupingViewModel> SelectedGradingPointsGroupsViewModels { get; }

      #endregion

      #region Public Methods and Operators

      /// <summary>
      /// Named to publish a cleared selection. It takes no arguments and returns nothing.
      /// </summary>
      void PublishClearSelection();

      /// <summary>
      /// Its name ties it to the can-execute state of the commands declared above.
      /// </summary>
      void UpdateCanExecuteFunctions();

      #endregion
   }
}
