/*
 * Turns keyboard shortcuts into view actions and keeps each fabric piece's stepping info views
 * current as the grading and yarn tables change. AttachEvents subscribes to collection changes of
 * several tables and to PropertyChanged of every row they hold at that moment. The collection
 * handlers then add or remove that per-row subscription as rows arrive or leave, so later rows
 * also trigger refreshes. Row handlers walk the fabric pieces in MixedItems and refresh view
 * models on each piece's active single shape. Shape size changes only set a flag in
 * UpdateKindAfterTransaction, and selection handlers recompute summary values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BaseClasses;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{

   public abstract partial class TelrozoViewViewModelBase : ViewModelBase,
      IEventAggregatorConsumer<TelrozoTemplateChangeMessage>,
      IEventAggregatorConsumer<TransactionChangedMessage>,
      IFocuslessKeyboardEventReceiver
   {

      #region public methods

      public void HandleKeyboardEvent(object sender, KeyEventArgs keyEventArgs)
      {
         // While the rename text block is editing, every key belongs to the text, so neither the
         // drawing tools nor the shortcuts below see it.
         if (IsRenamingTextBlockInEditMode)
         {
            return;
         }

         // The drawing tools controller is told about each key before the shortcut switch runs,
         // whether or not a shortcut matches.
         DrawingToolsController.OnPreviewKeyDown(sender, keyEventArgs);

         switch (keyEventArgs.Key)
         {
            // Ctrl+A selects only the fabric pieces in MixedItems; other kinds of mixed items are
            // left out of the selection.
            case Key.A when Keyboard.Modifiers == ModifierKeys.Control:
            {
               var fabricPieceViewModels = MixedItems.OfType<TelrozoFabricPieceViewModel>().ToList();

               MixedItemSelectionService.AddToSelection(fabricPieceViewModels);
               break;
            }
            // Ctrl+D deselects the same fabric pieces and also clears any single shape part
            // selection, which removing the pieces alone does not do.
            case Key.D when Keyboard.Modifiers == ModifierKeys.Control:
            {
               var fabricPieceViewModels = MixedItems.OfType<TelrozoFabricPieceViewModel>().ToList();

               MixedItemSelectionService.RemoveFromSelection(fabricPieceViewModels);

               ClearSingleShapePartSelection();
               break;
            }
            // Ctrl+G only matches when grouping can run; otherwise no case matches and the key
            // does nothing here.
            case Key.G when Keyboard.Modifiers == ModifierKeys.Control && GroupGradingPointsDrawingToolCommand_CanExecute(null):
               GroupGradingPointsDrawingToolCommand_Executed();
               break;
            case Key.I when Keyboard.Modifiers == ModifierKeys.None:
               IsReferenceImageVisible = !IsReferenceImageVisible;
               break;
            // J steps through four display states, changing one flag per press: neither → border
            // only → border and header → header only → neither.
            case Key.J when Keyboard.Modifiers == ModifierKeys.None:

               // Trace: (border false, header false) becomes (true, false); the next press gives
               // (true, true), then (false, true), then back to (false, false).
               if (!IsMixedItemBorderAlwaysVisible && !IsMixedItemHeaderAlwaysVisible)
               {
                  IsMixedItemBorderAlwaysVisible = true;
               }
               else if (IsMixedItemBorderAlwaysVisible && !IsMixedItemHeaderAlwaysVisible)
               {
                  IsMixedItemHeaderAlwaysVisible = true;
               }
               else if (IsMixedItemBorderAlwaysVisible && IsMixedItemHeaderAlwaysVisible)
               {
                  IsMixedItemBorderAlwaysVisible = false;
               }
               else if (!IsMixedItemBorderAlwaysVisible && IsMixedItemHeaderAlwaysVisible)
               {
                  IsMixedItemHeaderAlwaysVisible = false;
               }

               break;
            case Key.S when Keyboard.Modifiers == ModifierKeys.None:
               // shortcut to show or hide counter stitching points
               var counterStitchingPointViewModels = MixedItems.OfType<TelrozoFabricPieceViewModel>()
                  .SelectMany(c => c.TelrozoSingleShapeViewModels)
                  .SelectMany(c => c.OptionalShapeElementViewModels)
                  .ToList();

               // With no optional shape elements there is nothing to toggle and no transaction is
               // opened.
               if (counterStitchingPointViewModels.Any())
               {
                  // All visibility changes run inside one TransactionUnit so the toggle forms a
                  // single SetPointVisibility transaction.
                  using (new TransactionUnit(TransactionId.SetPointVisibility, true))
                  {
                     // The target is taken from the first element alone and read before the loop,
                     // so mixed states become uniform: if the first is visible, every element is
                     // hidden, even ones already hidden.
                     var visibility = counterStitchingPointViewModels.First().ShapeElementViewModel.IsVisible;

                     foreach (var counterStitchingPointViewModel in counterStitchingPointViewModels)
                     {
                        counterStitchingPointViewModel.ShapeElementViewModel.IsVisible = !visibility;
                     }
                  }
               }
               break;
            // F5 rebuilds MixedItems.
            case Key.F5 when Keyboard.Modifiers == ModifierKeys.None:
               UpdateMixedItems();
               break;

            // Unlike the other shortcuts, the comma key ignores modifiers and toggles tooltips
            // with any combination held.
            case Key.OemComma:
               IsToolTipVisible = !IsToolTipVisible;
               break;
         }
      }

      /// <summary>
      /// Key-up events are accepted and ignored.
      /// </summary>
      public void HandleOnPreviewKeyUp(object sender, KeyEventArgs keyEventArgs)
      {
      }

      #endregion public methods

      #region private methods

      /// <summary>
      /// Subscribes this view model to the shape data tables and to the global shape line
      /// selection.
      /// </summary>
      private void AttachEvents()
      {
         ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.AddCollectionChanged(FabricPieceCollectionChanged);
         ShapeDataViewModel.GradingDataViewModel.ItemChanged += GradingDataViewModelOnItemChanged;
         ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged += GradingPropertiesDataViewModelOnItemChanged;
         ShapeDataViewModel.Items.AddCollectionChanged(ShapeSizeCollectionChanged);
         ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel.Items.AddCollectionChanged(OnTableGradingPointGroupingViewModelChanged);
         ShapeDataViewModel.TableYarnToColorAssignmentViewModel.Items.AddCollectionChanged(TableYarnToColorAssignmentViewModelCollectionChanged);
         // Rows already in the table get their PropertyChanged subscription here, since the
         // collection handler only sees rows added afterwards.
         foreach (var itemViewModel in ShapeDataViewModel.TableYarnToColorAssignmentViewModel.Items)
         {
            itemViewModel.PropertyChanged += AnyYarnColorOrYarnAssignmentChanged;
         }
         ShapeDataViewModel.TableYarnViewModel.Items.AddCollectionChanged(TableYarnColorViewModelCollectionChanged);
         // The yarn table rows share the same handler as the yarn-to-color rows, so a change in
         // either refreshes the same stepping info views.
         foreach (var itemViewModel in ShapeDataViewModel.TableYarnViewModel.Items)
         {
            itemViewModel.PropertyChanged += AnyYarnColorOrYarnAssignmentChanged;
         }
         ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items.AddCollectionChanged(TableKnittingRangeViewModelCollectionChanged);
         foreach (var tableItemKnittingRangeViewModel in ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items)
         {
            tableItemKnittingRangeViewModel.PropertyChanged += AnyKnittingRangeItemChanged;
         }

         ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items.AddCollectionChanged(TableStitchDensityViewModelCollectionChanged);
         foreach (var tableItemStitchDensityViewModel in ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items)
         {
            tableItemStitchDensityViewModel.PropertyChanged += AnyStitchDensityItemChanged;
         }

         // Selected shape lines feed SelectedShapeLineLengthSummary.
         GlobalStatusTelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged += SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged;
      }

      private void AnyStitchDensityItemChanged(object sender, PropertyChangedEventArgs e)
      {
         // Only the two checking values affect the summary; any other stitch density property
         // change causes no refresh.
         if (e.PropertyName.Equals(nameof(ITableItemStitchDensityViewModel.NeedlesAfterKnitForChecking)) || e.PropertyName.Equals(nameof(ITableItemStitchDensityViewModel.RowsAfterKnitForChecking)))
         {
            foreach (var telrozoFabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>())
            {
               // Pieces whose active single shape has no summary view model are skipped by the
               // null-conditional call.
               telrozoFabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SteppingInfoSummaryViewModel?.Refresh();
            }
         }
      }

      private void TableStitchDensityViewModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // Only Add and Remove adjust subscriptions; Replace, Move and Reset leave them as they
         // were. Items that are not stitch density rows are skipped by OfType.
         switch (e.Action)
         {
            case NotifyCollectionChangedAction.Add:
               if (e.NewItems != null)
               {
                  foreach (var tableItemStitchDensityViewModel in e.NewItems.OfType<ITableItemStitchDensityViewModel>())
                  {
                     tableItemStitchDensityViewModel.PropertyChanged += AnyStitchDensityItemChanged;
                  }
               }
               break;
            case NotifyCollectionChangedAction.Remove:
               if (e.OldItems != null)
               {
                  foreach (var tableItemStitchDensityViewModel in e.OldItems.OfType<ITableItemStitchDensityViewModel>())
                  {
                     tableItemStitchDensityViewModel.PropertyChanged -= AnyStitchDensityItemChanged;
                  }
               }
               break;
         }
      }

      /// <summary>
      /// Any property change on any knitting range row refreshes the range placements of every
      /// fabric piece's active single shape.
      /// </summary>
      private void AnyKnittingRangeItemChanged(object sender, PropertyChangedEventArgs e)
      {
         foreach (var telrozoFabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>())
         {
            telrozoFabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SteppingInfoKnittingRangePlacementsViewModel?.Refresh();
         }
      }

      /// <summary>
      /// Keeps AnyKnittingRangeItemChanged attached to exactly the rows added or removed; other
      /// actions are ignored.
      /// </summary>
      private void TableKnittingRangeViewModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         switch (e.Action)
         {
            case NotifyCollectionChangedAction.Add:
               if (e.NewItems != null)
               {
                  foreach (var tableItemKnittingRangeViewModel in e.NewItems.OfType<ITableItemKnittingRangeViewModel>())
                  {
                     tableItemKnittingRangeViewModel.PropertyChanged += AnyKnittingRangeItemChanged;
                  }
               }
               break;
            case NotifyCollectionChangedAction.Remove:
               if (e.OldItems != null)
               {
                  foreach (var tableItemKnittingRangeViewModel in e.OldItems.OfType<ITableItemKnittingRangeViewModel>())
                  {
                     tableItemKnittingRangeViewModel.PropertyChanged -= AnyKnittingRangeItemChanged;
                  }
               }

               break;
         }
      }

      /// <summary>
      /// Shared by yarn rows and yarn-to-color assignment rows; a change there can affect
      /// placements, start and summary, so all three are refreshed on every fabric piece.
      /// </summary>
      private void AnyYarnColorOrYarnAssignmentChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
      {
         foreach (var telrozoFabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>())
         {
            telrozoFabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SteppingInfoKnittingRangePlacementsViewModel?.Refresh();
            telrozoFabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SteppingInfoStartViewModel?.Refresh();
            telrozoFabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SteppingInfoSummaryViewModel?.Refresh();
         }
      }

      /// <summary>
      /// Handles the yarn table; rows are matched as ITableItemYarnViewModel, so other item types
      /// are not subscribed.
      /// </summary>
      private void TableYarnColorViewModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         switch (e.Action)
         {
            case NotifyCollectionChangedAction.Add:
               if (e.NewItems != null)
               {
                  foreach (var newItem in e.NewItems.OfType<ITableItemYarnViewModel>())
                  {
                     newItem.PropertyChanged += AnyYarnColorOrYarnAssignmentChanged;
                  }
               }
               break;

            case NotifyCollectionChangedAction.Remove:
               if (e.OldItems != null)
               {
                  foreach (var oldItem in e.OldItems.OfType<ITableItemYarnViewModel>())
                  {
                     oldItem.PropertyChanged -= AnyYarnColorOrYarnAssignmentChanged;
                  }
               }
               break;
         }
      }

      /// <summary>
      /// Same pattern for the yarn-to-color assignment table, matching
      /// IYarnToColorAssignmentItemViewModel rows.
      /// </summary>
      private void TableYarnToColorAssignmentViewModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         switch (e.Action)
         {
            case NotifyCollectionChangedAction.Add:
               if (e.NewItems != null)
               {
                  foreach (var newItem in e.NewItems.OfType<IYarnToColorAssignmentItemViewModel>())
                  {
                     newItem.PropertyChanged += AnyYarnColorOrYarnAssignmentChanged;
                  }
               }
               break;

            case NotifyCollectionChangedAction.Remove:
               if (e.OldItems != null)
               {
                  foreach (var oldItem in e.OldItems.OfType<IYarnToColorAssignmentItemViewModel>())
                  {
                     oldItem.PropertyChanged -= AnyYarnColorOrYarnAssignmentChanged;
                  }
               }
               break;
         }
      }

      private void SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
      {
         // Reuses the argument when it is already an array, so the selection is enumerated only
         // once for both the emptiness check and the sum.
         var globalStatusLineElements = eventArgs.Argument as ITableItemShapeLineViewModel[] ?? eventArgs.Argument.ToArray();

         // An empty selection sets the summary to zero explicitly.
         if (!globalStatusLineElements.Any())
         {
            SelectedShapeLineLengthSummary = 0;
            return;
         }

         // Adds the effective curve lengths in centimetres, e.g. lines of 12.5 and 7.5 give 20.
         SelectedShapeLineLengthSummary = globalStatusLineElements.Sum(value => value.EffectiveCurveLengthInCm);
      }

      private void SelectedShapeElementViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<IShapeElementViewModel>> e)
      {
         // Same single-enumeration approach as the shape line handler.
         var globalStatusShapeElements = e.Argument as IShapeElementViewModel[] ?? e.Argument.ToArray();
         if (!globalStatusShapeElements.Any())
         {
            // With nothing selected the current wrapper is cleared.
            CurrentSelectedShapeElementDataWrapperViewModel = null;
            return;
         }

         // Picks the first wrapper whose data view model is among the selected elements, or null
         // when none matches.
         CurrentSelectedShapeElementDataWrapperViewModel = ShapeElementDataWrapperViewModels.FirstOrDefault(c => globalStatusShapeElements.Contains(c.ShapeElementDataViewModel));
      }

      private void GradingPropertiesDataViewModelOnItemChanged(object sender, EventArgs<GradingPropertiesDataProperties> eventArgs)
      {
         var item = eventArgs.Argument;

         switch (item)
         {
            // A unit change leaves the stored values alone but tells bindings to re-read
            // IsInputInCm and the length summary so they show the new unit.
            case GradingPropertiesDataProperties.UserInputUnit:
               OnPropertyChanged(() => IsInputInCm);
               OnPropertyChanged(() => SelectedShapeLineLengthSummary);
               break;
         }
      }

      private void ShapeSizeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // The flag is OR-ed in rather than acted on at once, so several size changes merge into
         // one ShapeSizes update for later.
         this.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeSizes;
      }

      private void GradingDataViewModelOnItemChanged(object sender, EventArgs<GradingDataProperties> eventArgs)
      {
         var item = eventArgs.Argument;

         switch (item)
         {
            // Choosing a different shape size marks the same ShapeSizes update as adding or
            // removing sizes does; other grading data properties are ignored.
            case GradingDataProperties.SelectedShapeSizeId:
               this.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeSizes;
               break;
         }
      }

      #endregion private methods

   }

}
