/*
 * Provides the grading point grouping commands and the shape element selection state of the
 * abstract Telrozo view model base, alongside backing fields for its many ribbon commands and view
 * toggles. Each grouping command is created on first read, bound to a private Executed and
 * CanExecute pair, and then given its shared ribbon attributes by ActionRibbonCommandHelper. The
 * handlers collect the current selection from the global selection service and from the fabric
 * pieces in MixedItems, then pass it to Shaping.GradingPointGroupingBusiness. Each handler that
 * reaches the business call while changing data makes that call inside a ComplexChange
 * TransactionUnit. The selected shape element wrapper is stored only when it agrees with the
 * selection service; otherwise its setter pushes the change to the service instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using ActiproSoftware.Windows.Media;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BaseClasses;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.ShapeElementsControl;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary;
using Lanvemex.Vision;
// ReSharper disable RedundantNameQualifier

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    public abstract partial class TelrozoViewViewModelBase
        : ViewModelBase,
          IEventAggregatorConsumer<TelrozoTemplateChangeMessage>,
          IEventAggregatorConsumer<TransactionChangedMessage>,
          IFocuslessKeyboardEventReceiver
    {
        #region Fields

        /// <summary>
        /// Backing fields for the grouping commands stay null until their property is first read,
        /// which then creates and keeps one instance.
        /// </summary>
        private ActionRibbonCommand addGradingPointsToGroupDrawingToolCommand;
        private ActionRibbonCommand groupGradingPointsDrawingToolCommand;
        private bool isMoveableGradingPointsSetToRelativeMovements;
        private ActionRibbonCommand removeGradingPointsFromGroupsDrawingToolCommand;

        /// <summary>
        /// Holds the single shape whose elements are listed; assigning a non-null value also
        /// refreshes ShapElementListTitle.
        /// </summary>
        private ISingleShapeViewModel currentActiveSingleShapeDataViewModel;
        /// <summary>
        /// Assigned only by the property setter, and only after the selection service already
        /// contains the wrapper's data view model, or when clearing to null while a selection
        /// exists.
        /// </summary>
        private ShapeElementDataWrapperViewModel currentSelectedShapeElementDataWrapperViewModel;
        private ListCollectionView shapeElementItemsView;

        private ActionRibbonCommand copyDimensionDrawingToolCommand;
        private ActionRibbonCommand copyPropertiesDrawingToolCommand;
        private ActionRibbonCommand eraserDrawingToolCommand;
        private ActionRibbonCommand fixPointsHorizontalDrawingToolCommand;
        private ActionRibbonCommand fixPointsVerticalDrawingToolCommand;
        private ActionRibbonCommand makeAsymmetricalDrawingToolCommand;
        private ActionRibbonCommand makeSymmetricalDrawingToolCommand;
        private ActionRibbonCommand mirrorPointsHorizontalOnAnyPointAxisDrawingToolCommand;
        private ActionRibbonCommand mirrorPointsVerticalOnAnyPointAxisDrawingToolCommand;
        private ActionRibbonCommand mirrorPointsVerticalOnOriginAxisDrawingToolCommand;
        private ActionRibbonCommand newAsymmetricalEndPointDrawingToolCommand;
        private ActionRibbonCommand newAsymmetricalMarkPointDrawingToolCommand;
        private ActionRibbonCommand newHorizontalControlDimensionDrawingToolCommand;
        private ActionRibbonCommand newHorizontalDimensionDrawingToolCommand;
        private ActionRibbonCommand newKnittingAreaDrawingToolCommand;
        private ActionRibbonCommand newSymmetricalEndPointDrawingToolCommand;
        private ActionRibbonCommand newSymmetricalMarkPointDrawingToolCommand;
        private ActionRibbonCommand newVerticalControlDimensionDrawingToolCommand;
        private ActionRibbonCommand newVerticalDimensionDrawingToolCommand;
        private ActionRibbonCommand pointerDrawingToolCommand;
        private ActionRibbonCommand removeJoinOfPointsDrawingToolCommand;
        private ActionRibbonCommand combineFabricPiecesDrawingToolCommand;
        private ActionRibbonCommand arrangeObjectBringForwardCommand;
        private ActionRibbonCommand arrangeObjectBringToFrontCommand;
        private ActionRibbonCommand arrangeObjectSendBackwardCommand;
        private ActionRibbonCommand arrangeObjectSendToBackCommand;
        private ActionRibbonCommand debugClearDebugOutputCommand;
        private ActionRibbonCommand debugShowDebugOutputCommand;
        private ActionRibbonCommand debugShowGradingPointInfoCommand;
        private ActionRibbonCommand debugShowLineInfoCommand;
        private ActionRibbonCommand debugShowLineSteppingInfoCommand;
        private ActionRibbonCommand deleteFabricPieceCommand;
        private ActionRibbonCommand deleteReferenceImageCommand;
        private ActionRibbonCommand<ReferenceImageViewModel> createVectorizedFabricPieceCommand;
        private ActionRibbonCommand<ReferenceImageViewModel> createVectorizedMirroredFabricPieceCommand;
        private ActionRibbonCommand<IShapeSizeItemViewModel> deleteShapeSizeCommand;
        private ActionRibbonCommand divideFabricPieceCommand;
        private ActionRibbonCommand duplicateFabricPieceCommand;
        private ActionRibbonCommand hideFabricPieceCommand;
        private ActionRibbonCommand<IShapeSizeItemViewModel> insertNewShapeSizeAfterCommand;
        private ActionRibbonCommand<IShapeSizeItemViewModel> insertNewShapeSizeBeforeCommand;
        private ActionRibbonCommand insertShapeSizesCommand;
        /// <summary>
        /// Debug display flags; their states are kept next to the debug commands declared above.
        /// </summary>
        private bool isDebugShowDebugOutput;
        private bool isDebugShowGradingPointInfo;
        private bool isDebugShowLineInfo;
        private bool isDebugShowLineSteppingInfo;
        private ActionRibbonCommand loadReferenceImageCommand;
        private ActionRibbonCommand mirrorFabricPieceVerticalCommand;
        private ActionRibbonCommand<IShapeSizeItemViewModel> moveShapeSizeDownCommand;
        private ActionRibbonCommand<IShapeSizeItemViewModel> moveShapeSizeUpCommand;
        private ActionRibbonCommand multiRefreshCommand;
        private ActionRibbonCommand newFabricPieceCommand;
        private ActionRibbonCommand<IShapeSizeItemViewModel> openRegradingShapeSizeDialogCommand;
        private ActionRibbonCommand refreshCommand;
        private ActionRibbonCommand repositionFabricPiecesCommand;
        private ActionRibbonCommand<IShapeSizeItemViewModel> setAsBaseShapeSizeCommand;
        private ActionRibbonCommand showAllSizesCommand;
        private ActionRibbonCommand showControlDimensioningsCommand;
        private ActionRibbonCommand showCorrectionValuesCommand;
        private ActionRibbonCommand showDimensioningMasterSlaveCommand;
        private ActionRibbonCommand showDimensioningValueCommand;
        private ActionRibbonCommand showFabricPieceHeaderCommand;
        private ActionRibbonCommand showKnittingAreas;
        private ActionRibbonCommand showMainLineInSubColors;
        private ActionRibbonCommand showMarkPointImages;
        private ActionRibbonCommand showMixedItemBorderCommand;
        private ActionRibbonCommand isReferenceImageVisibleCommand;
        private ActionRibbonCommand showRasterViewCommand;
        private ActionRibbonCommand showShapeLineDetailsView;
        private ActionRibbonCommand showShapeLineEditorCommand;
        private ActionRibbonCommand showSteppingInfoCommand;
        private ActionRibbonCommand showStitchRasterCommand;
        private ActionRibbonCommand showSymmetryAxisCommand;
        private ActionRibbonCommand showToolTipCommand;
        private ActionRibbonCommand showYarnColorCommand;
        private ActionRibbonCommand viewInStitchUnit;
        private ActionRibbonCommand deleteShapeSizesCommand;
        private IShapeSizeItemViewModel currentSelectedShapeSizeViewModel;
        private string debugOutput;
        private Cursor drawingToolCursor;
        private bool isAllSizesVisible;
        private bool isControlDimensionVisible;
        private bool isGradingDimensionCorrectionValueVisible;
        private bool isGradingDimensionMastersVisible;
        private bool isGradingDimensionVisible;
        private bool isKnittingRangeVisible;
        private bool isMainLinesInSubColorsVisible;
        private bool isMarkPointImagesVisible;
        private bool isMixedItemBorderAlwaysVisible;
        private bool isMixedItemHeaderAlwaysVisible;
        private bool isReferenceImageVisible;
        private bool isRenamingTextBlockInEditMode;
        private bool isSteppingInfoVisible;
        private bool isStitchRasterVisible;
        private bool isSymmetryAxisVisible;
        private bool isToolTipVisible;
        private bool isViewInStitchUnit;
        private bool isYarnColorVisible;
        private bool isCleaned;
        private string notificationDescriptionMessage;
        private string notificationHeaderMessage;
        /// <summary>
        /// Scroll positions of the drawing view, kept as points so both axes travel together.
        /// </summary>
        private Point scrollViewerCurrentOffset;
        private Point scrollViewerInitialOffset;
        private double selectedShapeLineLengthSummary;
        private IShapeData shapeData;
        private IShapeDataViewModel shapeDataViewModel;
        private IReadOnlyCollection<SingleShapePartViewModel> singleShapePartDrawingRelations;
        private IReadOnlyCollection<SingleShapePartViewModel> singleShapePartDrawingTargets;
        private SingleShapePartViewModel singleShapePartUnderMouse;
        private Point statusInfoDeltaMovement;
        /// <summary>
        /// Current zoom factor of the drawing view.
        /// </summary>
        private double zoom;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the command for adding grading points to the selected group in the drawing view.
        /// </summary>
        public ActionRibbonCommand AddGradingPointsToGroupDrawingToolCommand
        {
            get
            {
                // The null check makes creation lazy, so later reads return the same command
                // instance and any bindings that hold it stay valid.
                if (addGradingPointsToGroupDrawingToolCommand == null)
                {
                    // Init own command
                    addGradingPointsToGroupDrawingToolCommand =
                        new ActionRibbonCommand(AddGradingPointsToGroupDrawingToolCommand_Executed,
                                          AddGradingPointsToGroupDrawingToolCommand_CanExecute);

                    // Init shared command attributes
                    ActionRibbonCommandHelper.InitAsAddGradingPointsToGroupDrawingToolCommand(
                        addGradingPointsToGroupDrawingToolCommand);
                }

                return addGradingPointsToGroupDrawingToolCommand;
            }
        }

        /// <summary>
        /// Gets the command for grouping grading points in the drawing view.
        /// </summary>
        public ActionRibbonCommand GroupGradingPointsDrawingToolCommand
        {
            get
            {
                // Same lazy pattern as the add command, but initialized with the group-specific
                // shared attributes.
                if (groupGradingPointsDrawingToolCommand == null)
                {
                    // Init own command
                    groupGradingPointsDrawingToolCommand =
                        new ActionRibbonCommand(GroupGradingPointsDrawingToolCommand_Executed,
                                          GroupGradingPointsDrawingToolCommand_CanExecute);

                    // Init shared command attributes
                    ActionRibbonCommandHelper.InitAsGroupGradingPointsCommand(
                        groupGradingPointsDrawingToolCommand);
                }

                return groupGradingPointsDrawingToolCommand;
            }
        }

        /// <summary>
        /// Get/sets the value that specifies if grading points that are moved form a group are moved with relative movements. Relative movements here mean
        /// that all relative movements except the last one are set to 0 for the grading point.
        /// </summary>
        public bool IsMoveableGradingPointsSetToRelativeMovements
        {
            get
            {
                return this.isMoveableGradingPointsSetToRelativeMovements;
            }

            set
            {
                // Returning early on an equal value keeps PropertyChanged from firing when nothing
                // changed.
                if (this.isMoveableGradingPointsSetToRelativeMovements == value)
                {
                    return;
                }

                this.isMoveableGradingPointsSetToRelativeMovements = value;

                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the command for removing selected grading points from grouping in the drawing view (or via debug in the dimensioning view).
        /// </summary>
        public ActionRibbonCommand RemoveGradingPointsFromGroupsDrawingToolCommand
        {
            get
            {
                // Same lazy pattern; the remove command shares its attribute setup through the
                // helper.
                if (removeGradingPointsFromGroupsDrawingToolCommand == null)
                {
                    // Init own command
                    removeGradingPointsFromGroupsDrawingToolCommand =
                        new ActionRibbonCommand(RemoveGradingPointsFromGroupsDrawingToolCommand_Executed,
                                          RemoveGradingPointsFromGroupsDrawingToolCommand_CanExecute);

                    // Init shared command attributes
                    ActionRibbonCommandHelper.InitAsRemoveGradingPointsFromGroupsDrawingToolCommand(
                        removeGradingPointsFromGroupsDrawingToolCommand);
                }

                return removeGradingPointsFromGroupsDrawingToolCommand;
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private bool AddGradingPointsToGroupDrawingToolCommand_CanExecute(object obj)
        {
            // Only grading points that are not yet grouped are candidates, because points already
            // in a group are filtered out before the business check.
            List<ITableItemGradingPointViewModel> selectedGradingPointViewModels =
                this.GetSelectedGradingPointViewModels()
                    .Where(c => !c.IsGrouped)
                    .ToList();

            // Null entries in the group selection are dropped, so only real groups are counted
            // below.
            List<ITableItemGradingPointGroupingViewModel> selectedGradingPointGroups =
                this.GlobalStatusTelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItems
                    .Where(c => c != null)
                    .ToList();

            // Exactly one target group is required; with zero or two selected groups the command
            // is disabled.
            if (selectedGradingPointGroups.Count != 1)
            {
                return false;
            }

            List<IShapeElementViewModel> selectedShapeElementViewModels =
                this.GetSelectedShapeElementViewModels()
                    .ToList();

            // At least one candidate must exist, for example 0 elements and 0 ungrouped points
            // returns false, while 1 element and 0 points goes on to the business check.
            if (selectedShapeElementViewModels.Count + selectedGradingPointViewModels.Count < 1)
            {
                return false;
            }

            // The final rule is delegated to the business layer, with the single selected group as
            // the target.
            return
                this.Shaping.GradingPointGroupingBusiness.CanAddGradingPointsToGroup(
                    selectedGradingPointGroups.First(),
                    selectedGradingPointViewModels,
                    selectedShapeElementViewModels);
        }

        /// <summary>
        /// Repeats the same gathering and guards as CanExecute, so if the selection no longer meets
        /// them the call returns without changing anything.
        /// </summary>
        private void AddGradingPointsToGroupDrawingToolCommand_Executed()
        {
            List<ITableItemGradingPointViewModel> selectedGradingPointViewModels =
                this.GetSelectedGradingPointViewModels()
                    .Where(c => !c.IsGrouped)
                    .ToList();

            List<ITableItemGradingPointGroupingViewModel> selectedGradingPointGroups =
                this.GlobalStatusTelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItems
                    .Where(c => c != null)
                    .ToList();

            if (selectedGradingPointGroups.Count != 1)
            {
                return;
            }

            List<IShapeElementViewModel> selectedShapeElementViewModels =
                this.GetSelectedShapeElementViewModels()
                    .ToList();

            if (selectedShapeElementViewModels.Count + selectedGradingPointViewModels.Count < 1)
            {
                return;
            }

            // The change runs inside a ComplexChange transaction unit, which is closed when the
            // using block disposes it.
            using (new TransactionUnit(TransactionId.ComplexChange, true))
            {
                this.Shaping.GradingPointGroupingBusiness.AddGradingPointsToGroup(
                    selectedGradingPointGroups.First(),
                    selectedGradingPointViewModels,
                    selectedShapeElementViewModels);
            }
        }

        /// <summary>
        /// Combines the grading points behind the selected shape line points and the selected free
        /// shape marks, skipping items that have no grading point.
        /// </summary>
        private List<ITableItemGradingPointViewModel> GetSelectedGradingPointViewModels()
        {
            List<ITableItemGradingPointViewModel> selectedGradingPointViewModels =
                this.GlobalStatus.TelrozoSelectionService.SelectedShapeLinePointViewModels.SelectedItems
                    .Select(c => c.TableItemGradingPointViewModel)
                    .Where(c => c != null)
                    .ToList();

            // Mark-based points are appended after the line-point ones, so the list keeps line
            // points first.
            selectedGradingPointViewModels.AddRange(
                this.GlobalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItems
                    .Select(c => c.TableItemGradingPointViewModel)
                    .Where(c => c != null)
                    .ToList());

            return selectedGradingPointViewModels;
        }

        /// <summary>
        /// Returns a deferred query, so each enumeration reads the current selection of every
        /// TelrozoFabricPieceViewModel in MixedItems; the Cast throws InvalidCastException if a
        /// selected optional element is not an OptionalShapeElementViewModel.
        /// </summary>
        private IEnumerable<IShapeElementViewModel> GetSelectedShapeElementViewModels()
        {
            return
                this.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                    .SelectMany(c => c.TelrozoSingleShapeViewModels)
                    .SelectMany(c => c.SelectedOptionalShapeElementViewModels)
                    .Cast<OptionalShapeElementViewModel>()
                    .Select(c => c.ShapeElementViewModel);
        }

        // ReSharper disable once UnusedParameter.Local
        private bool GroupGradingPointsDrawingToolCommand_CanExecute(object obj)
        {
            // Unlike the add command, all selected points are passed here, grouped or not, and the
            // business layer decides whether grouping is allowed.
            List<ITableItemGradingPointViewModel> selectedGradingPointViewModels = this.GetSelectedGradingPointViewModels();
            // Passed as the deferred query, so the business layer sees the selection at the moment
            // it enumerates.
            IEnumerable<IShapeElementViewModel> selectedShapeElementViewModels = this.GetSelectedShapeElementViewModels();

            return
                this.Shaping.GradingPointGroupingBusiness.CanGradingPointsBeGrouped(
                    selectedGradingPointViewModels,
                    selectedShapeElementViewModels);
        }

        private void GroupGradingPointsDrawingToolCommand_Executed()
        {
            List<ITableItemGradingPointViewModel> selectedGradingPointViewModels = this.GetSelectedGradingPointViewModels();
            IEnumerable<IShapeElementViewModel> selectedShapeElementViewModels = this.GetSelectedShapeElementViewModels();

            // Grouping runs in its own ComplexChange transaction so the whole grouping forms one
            // unit.
            using (new TransactionUnit(TransactionId.ComplexChange, true))
            {
                this.Shaping.GradingPointGroupingBusiness.GroupGradingPoints(
                    selectedGradingPointViewModels,
                    selectedShapeElementViewModels);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private bool RemoveGradingPointsFromGroupsDrawingToolCommand_CanExecute(object obj)
        {
            // Materialized once because it is searched below for grouped shape line points.
            List<IShapeElementViewModel> selectedShapeElementViewModels =
                this.GetSelectedShapeElementViewModels().ToList();

            // When neither a grouped selected point nor a selected element with a grouped shape
            // line point exists, the result depends only on whether any group is selected; for
            // example, no grouped items and one selected group gives true.
            if (!this.GetSelectedGradingPointViewModels()
                    .Any(c => c.IsGrouped)
                && !selectedShapeElementViewModels
                       .Any(c => c.TableItemShapeLineCollection
                                 .Any(sl => sl.TableItemGradingPointViewModel != null
                                            && sl.TableItemGradingPointViewModel.IsGrouped)))
            {
                return this.GlobalStatus.TelrozoSelectionService.SelectedGradingPointsGroupsViewModels
                    .SelectedItems.Any();
            }

            // Any grouped point or element in the selection enables removal regardless of the
            // group selection.
            return true;
        }

        private void RemoveGradingPointsFromGroupsDrawingToolCommand_Executed()
        {
            // Only already grouped points are collected, since ungrouped ones have nothing to be
            // removed from.
            List<ITableItemGradingPointViewModel> selectedGradingPointViewModels =
                this.GetSelectedGradingPointViewModels()
                    .Where(c => c.IsGrouped)
                    .ToList();

            // Elements are kept only if at least one of their shape lines carries a grouped
            // grading point.
            List<IShapeElementViewModel> selectedShapeElementViewModels =
                this.GetSelectedShapeElementViewModels()
                    .Where(c => c.TableItemShapeLineCollection
                                .Any(sl => sl.TableItemGradingPointViewModel != null
                                           && sl.TableItemGradingPointViewModel.IsGrouped))
                    .ToList();

            // ToList iterates a copy of the selected groups rather than the live selection
            // collection.
            foreach (ITableItemGradingPointGroupingViewModel currentGroup in
                this.GlobalStatus.TelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItems.ToList())
            {
                // Every member of each selected group is added, and the Contains check keeps a
                // point selected both directly and through its group from appearing twice.
                foreach (ITableItemGradingPointViewModel currentGradingPoint in currentGroup.GradingPointCollection)
                {
                    if (!selectedGradingPointViewModels.Contains(currentGradingPoint))
                    {
                        selectedGradingPointViewModels.Add(currentGradingPoint);
                    }
                }
            }

            // With nothing to remove, no transaction is opened and the business layer is not
            // called.
            if (selectedGradingPointViewModels.Count + selectedShapeElementViewModels.Count < 1)
            {
                return;
            }

            using (new TransactionUnit(TransactionId.ComplexChange, true))
            {
                this.Shaping.GradingPointGroupingBusiness.RemoveGradingPointsFromGroup(
                    selectedGradingPointViewModels,
                    selectedShapeElementViewModels);
            }
        }

        /// <summary>
        /// Gets/sets the ListCollectionView of the shape elements
        /// </summary>
        public ListCollectionView ShapeElementItemsView
        {
            get
            {
                return this.shapeElementItemsView;
            }

            set
            {
                // No equality check here, so assigning the same view again still raises a change
                // notification.
                this.shapeElementItemsView = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets/sets the CurrentActiveSingleShapeDataViewModel.
        /// </summary>
        public ISingleShapeViewModel CurrentActiveSingleShapeDataViewModel
        {
            get
            {
                return this.currentActiveSingleShapeDataViewModel;
            }

            set
            {
                // Equal values return early so the title is not refreshed needlessly.
                if (this.currentActiveSingleShapeDataViewModel == value)
                {
                    return;
                }

                this.currentActiveSingleShapeDataViewModel = value;
                OnAutoPropertyChanged();

                // Clearing to null raises no title notification, so the title binding keeps its
                // last value until another change.
                if (CurrentActiveSingleShapeDataViewModel != null)
                {
                    OnPropertyChanged(() => this.ShapElementListTitle);
                }
            }
        }

        /// <summary>
        /// Gets/sets the CurrentSelectedShapeElementDataWrapperViewModel.
        /// </summary>
        public ShapeElementDataWrapperViewModel CurrentSelectedShapeElementDataWrapperViewModel
        {
            get
            {
                return this.currentSelectedShapeElementDataWrapperViewModel;
            }

            set
            {
                if (this.currentSelectedShapeElementDataWrapperViewModel == value)
                {
                    return;
                }

                // A null value with an empty selection re-assigns an empty selection and returns
                // without storing; a null value while elements are selected falls through and
                // stores null.
                if (value == null)
                {
                    // Checks the live selection before deciding whether to clear it or to fall
                    // through to storing null.
                    if (!this.GlobalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems.Any())
                    {
                        this.GlobalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems
                            = Enumerable.Empty<IShapeElementViewModel>();
                        return;
                    }
                }
                else if (!this.GlobalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems.Contains(
                             value.ShapeElementDataViewModel))
                {
                    // A one-element array replaces any multi-selection, so choosing one wrapper
                    // narrows the selection to it.
                    this.GlobalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems =
                        new[] { value.ShapeElementDataViewModel };
                    return;
                }

                // Reached only when the value is null with a non-empty selection, or when its data
                // view model is already selected.
                this.currentSelectedShapeElementDataWrapperViewModel = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the ShapElementListTitle.
        /// </summary>
        public string ShapElementListTitle
        {
            get
            {
                // With a fabric piece present the result is the translated title, " - ", and its
                // description, for example a piece described as Front gives the title followed by
                // " - Front"; otherwise the translated title alone is converted to a string.
                return this.CurrentActiveSingleShapeDataViewModel?.FabricPieceViewModel != null ?
                           this.Translation["ShapeView_ShapeElementsList_Title"] + " - "
                           + this.CurrentActiveSingleShapeDataViewModel.FabricPieceViewModel.Description :
                           this.Translation["ShapeView_ShapeElementsList_Title"].ToString();
            }
        }

        #endregion Properties
    }
}
