/*
 * Keeps the view model's mixed items in step with the shape data and stores the user's view
 * choices between sessions. While a transaction runs, collection handlers OR flags into
 * UpdateKindAfterTransaction. OnTransactionStarted resets those flags, and OnTransactionClosed
 * reads them to rebuild fabric pieces, switch shape size, recreate background images or recreate
 * grading point groups. UpdateFabricPieces replaces every fabric piece view model and carries each
 * old piece's view settings and selection state over to its replacement, matched by table item.
 * Display toggles are stored as a '0'/'1' string, and zoom and scroll offset are stored per file
 * path, both through InterProcessData; Cleanup saves both before it detaches its handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using ActiproSoftware.Windows.Extensions;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BaseClasses;
using Lanvemex.Components.UI.ElleMex.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Selection;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.TelrozoViews.Views.ViewSettings;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Extensions;
using ReadOnlyObservableCollectionHelper = Lanvemex.Components.ViewModelFactory.ReadOnlyObservableCollectionHelper;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    public abstract partial class TelrozoViewViewModelBase : ViewModelBase, 
                                                 IEventAggregatorConsumer<TelrozoTemplateChangeMessage>,
                                                 IEventAggregatorConsumer<TransactionChangedMessage>, IFocuslessKeyboardEventReceiver
    {
        #region Public Methods

        /// <summary>
        /// Clears part selection in two steps: first in the global selection service, then in each
        /// single shape of every fabric piece for the parts that the global status does not hold.
        /// </summary>
        public void ClearSingleShapePartSelection()
        {
            GlobalStatusTelrozoSelectionService.PublishClearSelection();
            MixedItems
               .OfType<TelrozoFabricPieceViewModel>()
               .ForEach(fabricPiecViewModel =>
                        {
                            fabricPiecViewModel.TelrozoSingleShapeViewModels.ForEach(
                                                                                 singleShapeViewModel =>
                                                                                 {
                                                                                     singleShapeViewModel
                                                                                        .ClearSingleShapePartSelectionNotInGlobalStatus();
                                                                                 });
                        });
        }

      

        /// <summary>
        /// Teardown order matters here: the options and per-file view settings are saved while the
        /// view state still exists, then every subscription made on the transaction manager, the
        /// shape data tables, their items, the selection services and the event aggregator is
        /// removed, and only then does base cleanup run.
        /// </summary>
        public override void Cleanup()
        {
            isCleaned = true;
            SaveLastOptions();
            SaveLastShapeDataSettings();
            // Reposition handlers are detached before the items' own Cleanup runs, so a piece
            // being torn down can no longer call back into this view model.
            foreach (var telrozoFabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>())
            {
                telrozoFabricPieceViewModel.RepositionRequestHandler -= TelrozoFabricPieceViewModelOnRepositionRequestEventHandler;
            }

            if (MixedItems != null && MixedItems.Any())
            {
                MixedItems.ForEach(item => item.Cleanup());
            }
            // The transaction manager is resolved again from the container, so the handlers are
            // removed from whatever instance the container returns now.
            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager.TransactionStarted -= OnTransactionStarted;
            transactionManager.TransactionClosed -= OnTransactionClosed;
        
            // Each RemoveCollectionChanged here undoes a subscription on a table's Items
            // collection.
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items,
                                                                       FabricPieceCollectionChanged);
            ShapeDataViewModel.GradingDataViewModel.ItemChanged -= GradingDataViewModelOnItemChanged;
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(ShapeDataViewModel.Items,
                                                                       ShapeSizeCollectionChanged);
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(
                ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel.Items,
                OnTableGradingPointGroupingViewModelChanged);
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(ShapeDataViewModel.TableYarnToColorAssignmentViewModel.Items,
                                                                       TableYarnToColorAssignmentViewModelCollectionChanged);
            // Each yarn assignment item carries its own PropertyChanged handler, so every item
            // must be detached one by one in addition to the collection handler.
            foreach (var item in ShapeDataViewModel.TableYarnToColorAssignmentViewModel.Items)
            {
                item.PropertyChanged -= AnyYarnColorOrYarnAssignmentChanged;
            }
            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(ShapeDataViewModel.TableYarnViewModel.Items,
                                                                       TableYarnColorViewModelCollectionChanged);
            foreach (var item in ShapeDataViewModel.TableYarnViewModel.Items)
            {
                item.PropertyChanged -= AnyYarnColorOrYarnAssignmentChanged;
            }

            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(
                ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items,
                TableKnittingRangeViewModelCollectionChanged);

            // Knitting range items and stitch density items likewise carry per-item
            // PropertyChanged handlers that are removed here.
            foreach (var knittingRangeItemViewModel in ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items)
            {
                knittingRangeItemViewModel.PropertyChanged -= AnyKnittingRangeItemChanged;
            }


            ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(
                ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items,
                TableStitchDensityViewModelCollectionChanged);

            foreach (var item in ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items)
            {
                item.PropertyChanged -= AnyStitchDensityItemChanged;
            }

            // The background image handler is attached to the currently selected shape size's
            // table, so it is removed from that table when one is selected.
            CurrentSelectedShapeSizeViewModel?.TableBackgroundImageViewModel.Items.RemoveCollectionChanged(
                BackgroundImageItemsChanged);

            GlobalStatusTelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged -=
                SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged;
            GlobalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItemsChanged-=SelectedShapeElementViewModelsOnSelectedItemsChanged;
            CurrentActiveSingleShapeDataViewModel?.ShapeElementViewModelCollection.RemoveCollectionChanged(
                OnShapeElementCollectionChanged);
            MixedItemSelectionService.SelectionChanged -= MixedItemSelectionServiceOnSelectionChanged;
            EventAggregator.Unsubscribe(this);
            base.Cleanup();
        }



        /// <summary>
        /// Reference images are updated before fabric pieces, and the active drawing tool is then
        /// reset so that it holds no state tied to the replaced items.
        /// </summary>
        public void UpdateMixedItems()
        {
            UpdateReferenceImages();
            UpdateFabricPieces();
            DrawingToolsController.CurrentActiveDrawingTool.Reset();
        }

        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // The property is raised again after a language change, so bindings on IsInputInCm
            // re-evaluate in the new language.
            OnPropertyChanged(nameof(IsInputInCm));
        }


        /// <summary>
        /// Returns the stepping summary text of the active single shape in the first fabric piece
        /// among the mixed items; with no fabric piece present it returns a fixed fallback text.
        /// </summary>
        public string SteppingInfoContour
        {
            get
            {
                var telrozoFabricPieceViewModel = MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault();
                if (telrozoFabricPieceViewModel != null)
                {
                    return telrozoFabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SteppingInfoSummaryViewModel.Text;
                }
                return "Undifined SteppingInfoContour";
            }
        }


        /// <summary>
        /// Only raises a change notification, so bindings read
        /// MousePositionRelatedToActivSingleShapeOriginPoint again; the value itself is computed
        /// elsewhere.
        /// </summary>
        internal void UpdateMousePositionInfo()
        {
            OnPropertyChanged(nameof(MousePositionRelatedToActivSingleShapeOriginPoint));
        }

        #endregion

        #region Private Methods
#region Shape handling

        /// <summary>
        /// The handler only marks that fabric pieces need rebuilding, and the work is deferred to
        /// OnTransactionClosed, so several collection changes in one transaction lead to a single
        /// rebuild.
        /// </summary>
        private void FabricPieceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.FabricPieces;
        }

        /// <summary>
        /// Handles each flag set during the transaction in turn. Several flags can be set at once;
        /// for example, FabricPieces together with ShapeSizes rebuilds the fabric pieces twice,
        /// first directly and then through UpdateMixedItems.
        /// </summary>
        private void OnTransactionClosed(object sender, EventArgs<TransactionId> args)
        {
            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.FabricPieces))
            {
                UpdateFabricPieces();
                UpdateReferenceImages();
                OnPropertyChanged(() => TableItemFabricPieceViewModels);
            }
            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.ShapeSizes))
            {
                // The background image subscription moves from the previous shape size to the
                // newly selected one, so only one table's changes reach
                // BackgroundImageItemsChanged at a time.
                CurrentSelectedShapeSizeViewModel?.TableBackgroundImageViewModel.Items.RemoveCollectionChanged(
                    BackgroundImageItemsChanged);
                CurrentSelectedShapeSizeViewModel = shapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
                CurrentSelectedShapeSizeViewModel.TableBackgroundImageViewModel.Items.AddCollectionChanged(
                    BackgroundImageItemsChanged);
                // UpdateMixedItems rebuilds both reference images and fabric pieces for the new
                // shape size and resets the drawing tool.
                UpdateMixedItems();
            }
            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.BackgroundImages))
            {
                UpdateReferenceImages();

                // The fabric pieces are copied into a list, so the loop works over a fixed
                // snapshot; only the active single shape of each piece gets a new background image
                // view model.
                MixedItems.OfType<TelrozoFabricPieceViewModel>()
                          .ToList()
                          .ForEach(c => c.ActiveTelrozoSingleShapeViewModel.CreateBackgroundImageViewModel());
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.GradingPointsGroups))
            {
                foreach (var telrozoFabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>().ToList())
                {
                    telrozoFabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.CreateGradingPointGroupViewModels();
                }
            }
        }
        /// <summary>
        /// Clears every flag at the start of each transaction, so OnTransactionClosed acts only on
        /// changes made within that transaction.
        /// </summary>
        private void OnTransactionStarted(object sender, EventArgs<TransactionId> args)
        {
            UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
        }
        #endregion
        /// <summary>
        ///     Loads the settings.
        /// </summary>
        private void LoadLastOptions()
        {
            // Each character of the stored string becomes a bool, true only for '1'. For example,
            // "110" yields true, true, false.
            var settings = InterProcessData.GetGradingViewOptions().Select(c => c == '1').ToArray();
            // A string shorter than the expected length throws at the first missing index and the
            // exception is swallowed; the fields assigned before that index keep their loaded
            // values and the rest keep their defaults.
            try
            {
                // An empty string leaves every field at its current value.
                if (settings.Any())
                {
                    // The backing fields are assigned directly, not the properties, so no property
                    // setter logic runs during loading.
                    isGradingDimensionVisible = settings[0];
                    isGradingDimensionCorrectionValueVisible = settings[1];
                    isControlDimensionVisible = settings[2];
                    isAllSizesVisible = settings[3];
                    isSteppingInfoVisible = settings[4];
                    isGradingDimensionMastersVisible = settings[5];
                    // Index 6 is skipped, matching the false written at position 6 by
                    // SaveLastOptions; the positions from 7 on depend on that slot staying in
                    // place.
                    isToolTipVisible = settings[7];
                    isSymmetryAxisVisible = settings[8];
                    isMixedItemBorderAlwaysVisible = settings[9];
                    isMixedItemHeaderAlwaysVisible = settings[10];
                    isKnittingRangeVisible = settings[11];
                    isYarnColorVisible = settings[12];
                    isReferenceImageVisible = settings[13];
                    isStitchRasterVisible = settings[14];
                    isMarkPointImagesVisible = settings[15];
                    isMainLinesInSubColorsVisible = settings[16];
                    isViewInStitchUnit = settings[17];
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///     Saves the settings.
        /// </summary>
        private void SaveLastOptions()
        {
            // The list order defines the string layout that LoadLastOptions reads by index;
            // position 6 is always written as false. Inserting or reordering entries shifts every
            // later index.
            var settings = new List<bool>
                           {
                               IsGradingDimensionVisible,
                               IsGradingDimensionCorrectionValueVisible,
                               IsControlDimensionVisible,
                               IsAllSizesVisible,
                               IsSteppingInfoVisible,
                               IsGradingDimensionMastersVisible,
                               false,
                               IsToolTipVisible,
                               IsSymmetryAxisVisible,
                               IsMixedItemBorderAlwaysVisible,
                               IsMixedItemHeaderAlwaysVisible,
                               IsKnittingRangeVisible,
                               IsYarnColorVisible,
                               IsReferenceImageVisible,
                               IsStitchRasterVisible,
                               IsMarkPointImagesVisible,
                               IsMainLinesInSubColorsVisible,
                               IsViewInStitchUnit
                           };
            
            InterProcessData.SetGradingViewOptions(new string(settings.Select(c => c ? '1' : '0').ToArray()));
        }


        private void LoadLastShapeDataSettings()
        {
            // The stored data is deserialized into a dictionary of view settings keyed by file
            // path.
            var data = InterProcessData.GetGradingViewSettings();
            ActionBinarySerializer binaryFormatter = new ActionBinarySerializer();
            RecentGradingViewSettings =
                binaryFormatter.DeSerialize<Dictionary<string, GradingViewSettings>>(data);

            // When nothing could be deserialized, an empty dictionary is created, so
            // SaveLastShapeDataSettings can always add to it.
            if (RecentGradingViewSettings != null)
            {
                GradingViewSettings viewSettings;
                // Zoom and the initial scroll offset are restored only when this exact file path
                // has stored settings; otherwise the current values stay.
                if (RecentGradingViewSettings.TryGetValue(ShapeData.MetaData.FilePath, out viewSettings))
                {
                    Zoom = viewSettings.Zoom;
                    ScrollViewerInitialOffset = viewSettings.ScrollViewerOffset;
                }
            }
            else
            {
                RecentGradingViewSettings = new Dictionary<string, GradingViewSettings>();
            }
        }

        /// <summary>
        /// Stores zoom, scroll offset and the current time for this file path, then writes the
        /// whole dictionary back through InterProcessData.
        /// </summary>
        private void SaveLastShapeDataSettings()
        {
            var filePath = ShapeData.MetaData.FilePath;


            var viewSettings = new GradingViewSettings
                               {
                                   Zoom = Zoom,
                                   ScrollViewerOffset = ScrollViewerCurrentOffset,
                                   LastOpened = DateTime.Now
                               };

            // Eviction happens only for a new path when the dictionary already holds more than 10
            // entries. It grows to 11 entries unchecked; at 11, a new path first removes the entry
            // with the oldest LastOpened (leaving 10) and is then added, back to 11.
            if (RecentGradingViewSettings.ContainsKey(filePath) == false
                && RecentGradingViewSettings.Count > 10)
            {
                RecentGradingViewSettings.Remove(RecentGradingViewSettings.OrderBy(c => c.Value.LastOpened).First().Key);
            }
            // The indexer either overwrites the entry for a known path or adds one for a new path.
            RecentGradingViewSettings[filePath] = viewSettings;
            InterProcessData.SetGradingViewSettings(RecentGradingViewSettings.Serialize());


        }


        /// <summary>
        /// Replaces all fabric piece view models. Each old piece's view settings and selection
        /// state are recorded under its table item, the piece is cleaned up and removed, and new
        /// pieces are created and given the matching old settings.
        /// </summary>
        private void UpdateFabricPieces()
        {
            // A list snapshot is taken, because the loop below removes items from MixedItems.
            var oldMixedItems =
                MixedItems.OfType<TelrozoFabricPieceViewModel>()
                          .ToList();
            var oldSettings =
                new Dictionary<ITableItemFabricPieceViewModel, TelrozoFabricPieceViewSettingsViewModel>();
            var oldDebugOutputs =
                new Dictionary<ITableItemFabricPieceViewModel, string>();
            foreach (var fabricPiece in oldMixedItems)
            {
                fabricPiece.RepositionRequestHandler -= TelrozoFabricPieceViewModelOnRepositionRequestEventHandler;
                oldSettings[fabricPiece.TableItemFabricPieceViewModel] =
                    fabricPiece.TelrozoFabricPieceViewSettings;
                // The selection state is stored inside the settings object, so that it survives
                // after the old view model is removed from the selection.
                oldSettings[fabricPiece.TableItemFabricPieceViewModel].IsSelected =
                    MixedItemSelectionService.SelectedItems.Contains(fabricPiece);
                fabricPiece.Cleanup();
                MixedItems.Remove(fabricPiece);
            }




            // With no selected shape size the method returns after removal, leaving the view
            // without any fabric pieces.
            if (CurrentSelectedShapeSizeViewModel == null) return;
           

           // New pieces get their settings applied before they are added to MixedItems, so they
           // enter the view already positioned and selected.
           var newTelrozoFabricPieceViewModels = CreateTelrozoFabricPieceViewModels();
            ApplyFabricPieceViewSettings(newTelrozoFabricPieceViewModels, oldSettings, oldDebugOutputs);
            MixedItems.AddRange(newTelrozoFabricPieceViewModels);
           
          
        }

        /// <summary>
        /// Sizes each new piece, reuses the old settings object when the same table item survives
        /// and reselects pieces that were selected. It then repositions all new pieces when any
        /// single shape still sits at the default position.
        /// </summary>
        private void ApplyFabricPieceViewSettings(List<TelrozoFabricPieceViewModel> newTelrozoFabricPieceViewModels,
                                                  Dictionary<ITableItemFabricPieceViewModel,
                                                      TelrozoFabricPieceViewSettingsViewModel> oldSettings,
                                                  Dictionary<ITableItemFabricPieceViewModel, string> oldDebugOutputs)
        {
            foreach (var telrozoFabricPieceViewModel in newTelrozoFabricPieceViewModels)
            {
                // Offsets and sizes are computed before the settings are swapped in, so they
                // reflect the new piece's data.
                telrozoFabricPieceViewModel.CalculateOffsetsAndSizes();
                TelrozoFabricPieceViewSettingsViewModel viewSettings;
                // Pieces whose table item did not exist before keep the settings created for them.
                if (oldSettings.TryGetValue(telrozoFabricPieceViewModel.TableItemFabricPieceViewModel, out viewSettings))
                {
                    telrozoFabricPieceViewModel.TelrozoFabricPieceViewSettings = viewSettings;
                    if (telrozoFabricPieceViewModel.TelrozoFabricPieceViewSettings.IsSelected)
                    {
                        MixedItemSelectionService.AddToSelection(telrozoFabricPieceViewModel);
                    }
                }
            }

            // A single shape whose GradingViewPosition converts to (0,0), equal to new Point(),
            // counts as never placed, and one such shape triggers repositioning of every new
            // piece.
            if (newTelrozoFabricPieceViewModels.Any(fabricPieceViewModel =>
                                                    fabricPieceViewModel.TelrozoSingleShapeViewModels
                                                                        .Any(singleShapeViewModel =>
                                                                             {
                                                                                 var point = singleShapeViewModel
                                                                                     .SingleShape.MetaData
                                                                                     .GradingViewPosition
                                                                                     .ToPoint();
                                                                                 return point.Equals(new Point());
                                                                             })))
            {
                RepositionFabricPieces(newTelrozoFabricPieceViewModels, false);
            }
        }
#endregion

        
        
    }
}
