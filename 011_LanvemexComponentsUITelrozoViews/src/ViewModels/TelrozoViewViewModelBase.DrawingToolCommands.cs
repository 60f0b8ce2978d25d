/*
 * Keeps a ZIndex-sorted, filtered list of wrapper view models in step with the shape elements of
 * the one selected fabric piece, and exposes the ribbon commands that switch the active drawing
 * tool. On a selection change, exactly one selected fabric piece leads to
 * InitShapeElementsVisualizationThings, which attaches OnShapeElementCollectionChanged to that
 * shape's element collection and creates wrappers for the elements already there. Any other count
 * detaches the handler and empties the list. ShapeElementDataWrapperViewModels,
 * CurrentActiveSingleShapeDataViewModel and ShapeElementItemsView are state shared by these
 * methods, and the handler must come off the old shape's collection before the field is pointed
 * elsewhere. The Executed handlers shown make their tool the DrawingToolsController's active kind
 * with IsMultiAction set, and their CanExecute partners go through CanExecuteHandler so a ribbon
 * toggle shows which tool is active.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Data;
    using ActiproSoftware.Windows.Controls.Docking;
    using ActiproSoftware.Windows.Controls.Ribbon.Input;
    using GongSolutions.Wpf.DragDrop;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
    using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
    using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.ShapeElementsControl;
    using Lanvemex.Components.UI.TelrozoViews.Common.Selection;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
    using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
    using Lanvemex.Components.ViewModelFactory;

    public abstract partial class TelrozoViewViewModelBase : ViewModelBase, IEventAggregatorConsumer<TelrozoTemplateChangeMessage>,IEventAggregatorConsumer<TransactionChangedMessage>, IFocuslessKeyboardEventReceiver
    {
        /// <summary>
        /// Points the element list at singleShapeDataViewModel, which must not be null because it
        /// is dereferenced right after assignment. Switching to a different shape first detaches
        /// the handler from the old collection and drops every wrapper. Calling it again with the
        /// same shape keeps the wrappers, and the duplicate check in
        /// OnShapeElementCollectionChanged stops the replayed Add from wrapping an element twice.
        /// On the first call the current shape is null, so the ?. skips the detach.
        /// </summary>
        protected void InitShapeElementsVisualizationThings(ISingleShapeViewModel singleShapeDataViewModel)
        {
            if (!ReferenceEquals(this.CurrentActiveSingleShapeDataViewModel, singleShapeDataViewModel))
            {
                // The detach has to happen before the field is overwritten. After that the old
                // collection is no longer reachable from here, and a handler left on it would keep
                // adding wrappers for a shape that is no longer shown, since the handler writes
                // into the shared wrapper list.
                this.CurrentActiveSingleShapeDataViewModel?.ShapeElementViewModelCollection.RemoveCollectionChanged(this.OnShapeElementCollectionChanged);
                this.ShapeElementDataWrapperViewModels.Clear();
            }

            this.CurrentActiveSingleShapeDataViewModel = singleShapeDataViewModel;
            // Removing before adding keeps the handler from being attached twice when the same
            // shape is passed again. Otherwise each later change would run through the handler
            // once per attachment.
            this.CurrentActiveSingleShapeDataViewModel.ShapeElementViewModelCollection.RemoveCollectionChanged(this.OnShapeElementCollectionChanged);
            this.CurrentActiveSingleShapeDataViewModel.ShapeElementViewModelCollection.AddCollectionChanged(this.OnShapeElementCollectionChanged);
            // Replays the collection's current contents as an Add through the same handler that
            // processes live changes, so elements that existed before subscribing get wrappers
            // too. Sender is null because the handler does not read it.
            this.OnShapeElementCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.CurrentActiveSingleShapeDataViewModel.ShapeElementViewModelCollection));
            // The view is built only once and wraps ShapeElementDataWrapperViewModels itself. That
            // list is cleared and refilled rather than replaced, so the same view, filter and sort
            // serve every shape selected later.
            if (this.ShapeElementItemsView == null)
            {
                this.ShapeElementItemsView = new ListCollectionView(this.ShapeElementDataWrapperViewModels);
                this.ShapeElementItemsView.Filter += this.SkibBaseShapeElementFilter;
                // defaultItem is null and only gives the lambdas a typed receiver for naming the
                // ZIndex path. That path is used both for the sort description and for live
                // sorting.
                var defaultItem = default(ShapeElementDataWrapperViewModel);
                string propertyName = Property.NameOf(() => defaultItem.ShapeElementDataViewModel.ZIndex);
                // Sorts ascending by the element's ZIndex, so an element with ZIndex 0 is listed
                // before one with ZIndex 3, whatever their order in the wrapper list.
                var sortDescripton = new SortDescription(
                    Property.NameOf(() => defaultItem.ShapeElementDataViewModel.ZIndex),
                    ListSortDirection.Ascending);
                this.ShapeElementItemsView.SortDescriptions.Add(sortDescripton);
                // Live sorting is turned on only where the view supports it. With it, a change of
                // an element's ZIndex moves its wrapper without an explicit Refresh. Without it,
                // the order is only recomputed when the view re-sorts.
                if (this.ShapeElementItemsView.CanChangeLiveSorting)
                {
                    this.ShapeElementItemsView.LiveSortingProperties.Add(propertyName);
                    this.ShapeElementItemsView.IsLiveSorting = true;
                }
            }
        }

        /// <summary>
        /// Drag-and-drop feedback for the element list is given only when both the dragged data and
        /// the item under the pointer are shape elements, showing an insert marker and a move
        /// effect. For any other pair, the drop info is left as it came in.
        /// </summary>
        public void DragOver(IDropInfo dropInfo)
        {
            if (dropInfo.Data is IShapeElementViewModel && dropInfo.TargetItem is IShapeElementViewModel)
            {
                dropInfo.DropTargetAdorner = DropTargetAdorners.Insert;
                dropInfo.Effects = DragDropEffects.Move;
            }
        }

        public void Drop(IDropInfo dropInfo)
        {
        }

        /// <summary>
        /// Filter for ShapeElementItemsView: an item is shown only if it is a wrapper whose element
        /// type is anything but None. A None-type element stays in
        /// ShapeElementDataWrapperViewModels but is hidden from the view, and any item that is not
        /// a wrapper is hidden too.
        /// </summary>
        protected bool SkibBaseShapeElementFilter(object item)
        {
            if (item is ShapeElementDataWrapperViewModel shapeElementDataWrapper)
            {
                return shapeElementDataWrapper.ShapeElementDataViewModel.ShapeElementType.Equals(Components.Data.PatternData.Shape.ShapeElementType.None) == false;
            }

            return false;
        }

        /// <summary>
        /// Mirrors Add and Remove changes of the active shape's element collection into
        /// ShapeElementDataWrapperViewModels. Replace, Move and Reset fall through the switch and
        /// leave the wrappers as they are.
        /// </summary>
        protected void OnShapeElementCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var shapeElementDataViewModel in e.NewItems.OfType<IShapeElementViewModel>())
                    {
                        // Each new element is wrapped only if no existing wrapper refers to it,
                        // which makes a replayed Add harmless. The check scans every wrapper, so
                        // adding n elements to a list of m wrappers costs about n times m
                        // comparisons.
                        if (this.ShapeElementDataWrapperViewModels.All(c => c.ShapeElementDataViewModel != shapeElementDataViewModel))
                        {
                            // Each wrapper receives this view model along with the element it
                            // stands for.
                            this.ShapeElementDataWrapperViewModels.Add(new ShapeElementDataWrapperViewModel(this, shapeElementDataViewModel));
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var shapeElementDataViewModel in e.OldItems.OfType<IShapeElementViewModel>())
                    {
                        // Removal matches with Equals and takes out only the first wrapper found
                        // for the element. An element that has no wrapper is skipped.
                        var wrapper = this.ShapeElementDataWrapperViewModels.FirstOrDefault(c => c.ShapeElementDataViewModel.Equals(shapeElementDataViewModel));
                        if (wrapper != null)
                        {
                            this.ShapeElementDataWrapperViewModels.Remove(wrapper);
                        }
                    }

                    break;
            }     
        }

        /// <summary>
        /// Reacts to selection changes reported by a SelectionService; senders of other types are
        /// ignored. Only the TelrozoFabricPieceViewModel items among the selected ones count, and
        /// exactly one of them gets its shape's elements listed. Zero pieces, or several, for
        /// example two pieces selected together, lead to the else branch.
        /// </summary>
        private void MixedItemSelectionServiceOnSelectionChanged(object sender, EventArgs e)
        {
            if (sender is SelectionService selectionService)
            {
                var selectedFabricPieceViewModels = selectionService.SelectedItems.OfType<TelrozoFabricPieceViewModel>().ToList();
                if (selectedFabricPieceViewModels.Count == 1)
                {
                    // The elements listed are those of the piece's active single shape, read at
                    // the moment the selection changes.
                    this.InitShapeElementsVisualizationThings(selectedFabricPieceViewModels.FirstOrDefault()?.ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel);
                }
                else
                {
                    // Same detach-then-clear order as in InitShapeElementsVisualizationThings,
                    // followed by nulling the field. A later single selection then always fails
                    // the ReferenceEquals check and is treated as a new shape.
                    this.CurrentActiveSingleShapeDataViewModel?.ShapeElementViewModelCollection.RemoveCollectionChanged(this.OnShapeElementCollectionChanged);
                    this.ShapeElementDataWrapperViewModels.Clear();
                    this.CurrentActiveSingleShapeDataViewModel = null;
                }
            }
        }

        #region commands

        /// <summary>
        /// Like the other command properties here, it is created on first read and then cached in
        /// its field, so every binding gets the same instance. The helper call configures the new
        /// instance once, right after construction.
        /// </summary>
        public ActionRibbonCommand CopyDimensionDrawingToolCommand
        {
            get
            {
                if (this.copyDimensionDrawingToolCommand == null)
                {
                    this.copyDimensionDrawingToolCommand = new ActionRibbonCommand(this.CopyDimensionDrawingToolCommand_Executed, this.CopyDimensionDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsCopyDimensionCommand(this.copyDimensionDrawingToolCommand);
                }

                return this.copyDimensionDrawingToolCommand;
            }
        }

        /// <summary>
        /// Copy-properties tool; its checked state follows the CopyPropertiesFromTo kind.
        /// </summary>
        public ActionRibbonCommand CopyPropertiesDrawingToolCommand
        {
            get
            {
                if (this.copyPropertiesDrawingToolCommand == null)
                {
                    this.copyPropertiesDrawingToolCommand = new ActionRibbonCommand(this.CopyPropertiesDrawingToolCommand_Executed, this.CopyPropertiesDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsCopyPropertiesCommand(this.copyPropertiesDrawingToolCommand);
                }

                return this.copyPropertiesDrawingToolCommand;
            }
        }


        /// <summary>
        /// Eraser tool; it shows as checked while the controller's active kind is Eraser.
        /// </summary>
        public ActionRibbonCommand EraserDrawingToolCommand
        {
            get
            {
                if (this.eraserDrawingToolCommand == null)
                {
                    this.eraserDrawingToolCommand = new ActionRibbonCommand(
                        this.EraserDrawingToolCommand_Executed,
                        this.EraserDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsEraserCommand(this.eraserDrawingToolCommand);
                }

                return this.eraserDrawingToolCommand;
            }
        }

        /// <summary>
        /// The property, the helper and the CanExecute handler use different wording for the same
        /// tool. The helper is the remove-symmetry one, and the checked state follows
        /// RemoveSymmetryOfShape.
        /// </summary>
        public ActionRibbonCommand MakeAsymmetricalDrawingToolCommand
        {
            get
            {
                if (this.makeAsymmetricalDrawingToolCommand == null)
                {
                    this.makeAsymmetricalDrawingToolCommand = new ActionRibbonCommand(
                        this.MakeAsymmetricalDrawingToolCommand_Executed,
                        this.MakeAsymmetricalDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsRemoveSymmetryCommand(this.makeAsymmetricalDrawingToolCommand);
                }

                return this.makeAsymmetricalDrawingToolCommand;
            }
        }

        /// <summary>
        /// Built in the same lazy way as its neighbours, with handlers and helper named for the
        /// make-symmetrical tool.
        /// </summary>
        public ActionRibbonCommand MakeSymmetricalDrawingToolCommand

        {
            get
            {
                if (this.makeSymmetricalDrawingToolCommand == null)
                {
                    this.makeSymmetricalDrawingToolCommand = new ActionRibbonCommand(
                        this.MakeSymmetricalDrawingToolCommand_Executed,
                        this.MakeSymmetricalDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsMakeSymmetricalCommand(this.makeSymmetricalDrawingToolCommand);
                }

                return this.makeSymmetricalDrawingToolCommand;
            }
        }

        /// <summary>
        /// The property name speaks of mirroring on the origin axis, but its handlers are the
        /// MakeZwoPointsSymmetrical pair and the helper configures it as the two-grading-points
        /// symmetry command. Trace its behaviour through those members, not through the property
        /// name.
        /// </summary>
        public ActionRibbonCommand MirrorPointsVerticalOnOriginAxisDrawingToolCommand

        {
            get
            {
                if (this.mirrorPointsVerticalOnOriginAxisDrawingToolCommand == null)
                {
                    this.mirrorPointsVerticalOnOriginAxisDrawingToolCommand = new ActionRibbonCommand(
                        this.MakeZwoPointsSymmetricalDrawingToolCommand_Executed,
                        this.MakeZwoPointsSymmetricalDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsMakeTwoGradingPointsSymmetricalCommand(
                        this.mirrorPointsVerticalOnOriginAxisDrawingToolCommand);
                }

                return this.mirrorPointsVerticalOnOriginAxisDrawingToolCommand;
            }
        }

        /// <summary>
        /// The property name repeats "Any", while its backing field and handlers use the horizontal
        /// point-axis names. Its checked state follows
        /// MakeTwoPointsHorizontalSymmytricalOnPointAxis.
        /// </summary>
        public ActionRibbonCommand MirrorPointsHorizontalOnAnyAnyPointAxisDrawingToolCommand
        {
            get
            {
                if (this.mirrorPointsHorizontalOnAnyPointAxisDrawingToolCommand == null)
                {
                    this.mirrorPointsHorizontalOnAnyPointAxisDrawingToolCommand = new ActionRibbonCommand(
                        this.MakeTwoPointsHorizontalSymmytricalOnPointAxis_Executed,
                        this.MakeTwoPointsHorizontalSymmytricalOnPointAxis_CanExecute);
                    ActionRibbonCommandHelper.InitAsMakeTwoPointsHorizontalSymmytricalOnPointAxis(
                        this.mirrorPointsHorizontalOnAnyPointAxisDrawingToolCommand);
                }

                return this.mirrorPointsHorizontalOnAnyPointAxisDrawingToolCommand;
            }
        }

        /// <summary>
        /// Vertical counterpart of the previous command; its checked state follows
        /// MakeTwoPointsVerticalSymmytricalOnPointAxis.
        /// </summary>
        public ActionRibbonCommand MirrorPointsVerticalOnAnyPointAxisDrawingToolCommand
        {
            get
            {
                if (this.mirrorPointsVerticalOnAnyPointAxisDrawingToolCommand == null)
                {
                    this.mirrorPointsVerticalOnAnyPointAxisDrawingToolCommand = new ActionRibbonCommand(
                        this.MakeTwoPointsVerticalSymmytricalOnPointAxis_Executed,
                        this.MakeTwoPointsVerticalSymmytricalOnPointAxis_CanExecute);
                    ActionRibbonCommandHelper.InitAsMakeTwoPointsVerticalSymmytricalOnPointAxis(
                        this.mirrorPointsVerticalOnAnyPointAxisDrawingToolCommand);
                }

                return this.mirrorPointsVerticalOnAnyPointAxisDrawingToolCommand;
            }
        }

        /// <summary>
        /// Exposed as a join command but backed by the fixPointsHorizontal field and the
        /// FixPointsHorizontal handlers, so it activates the FixPointsHorizontal tool kind.
        /// </summary>
        public ActionRibbonCommand JoinPointsHorizontalDrawingToolCommand
        {
            get
            {
                if (this.fixPointsHorizontalDrawingToolCommand == null)
                {
                    this.fixPointsHorizontalDrawingToolCommand = new ActionRibbonCommand(
                        this.FixPointsHorizontalDrawingToolCommand_Executed,
                        this.FixPointsHorizontalDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsJoinPointsHorizontalCommand(
                        this.fixPointsHorizontalDrawingToolCommand);
                }

                return this.fixPointsHorizontalDrawingToolCommand;
            }
        }

        /// <summary>
        /// Same pairing for the vertical direction: it activates FixPointsVertical.
        /// </summary>
        public ActionRibbonCommand JoinPointsVerticalDrawingToolCommand
        {
            get
            {
                if (this.fixPointsVerticalDrawingToolCommand == null)
                {
                    this.fixPointsVerticalDrawingToolCommand = new ActionRibbonCommand(
                        this.FixPointsVerticalDrawingToolCommand_Executed,
                        this.FixPointsVerticalDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsJoinPointsVerticalCommand(this.fixPointsVerticalDrawingToolCommand);
                }

                return this.fixPointsVerticalDrawingToolCommand;
            }
        }

        /// <summary>
        /// Activates the RemoveFixOfPoints tool kind through the handlers declared below.
        /// </summary>
        public ActionRibbonCommand RemoveJoinOfPointsDrawingToolCommand
        {
            get
            {
                if (this.removeJoinOfPointsDrawingToolCommand == null)
                {
                    this.removeJoinOfPointsDrawingToolCommand = new ActionRibbonCommand(
                        this.RemoveJoinOfPointsDrawingToolCommand_Executed,
                        this.RemoveJoinOfPointsDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsRemoveJoinOfPointsDrawingToolCommand(
                        this.removeJoinOfPointsDrawingToolCommand);
                }

                return this.removeJoinOfPointsDrawingToolCommand;
            }
        }

        /// <summary>
        /// Activates CombineMorphPiecesAsDuo, the same kind its CanExecute handler compares
        /// against.
        /// </summary>
        public ActionRibbonCommand CombineFabricPiecesDrawingToolCommand
        {
            get
            {
                if (this.combineFabricPiecesDrawingToolCommand == null)
                {
                    this.combineFabricPiecesDrawingToolCommand = new ActionRibbonCommand(
                        this.CombineFabricPiecesDrawingToolCommand_Executed,
                        this.CombineFabricPiecesDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsCombineFabricPiecesDrawingToolCommand(
                        this.combineFabricPiecesDrawingToolCommand);
                }

                return this.combineFabricPiecesDrawingToolCommand;
            }
        }

        /// <summary>
        /// Asymmetrical end-point tool, built and configured once on first read.
        /// </summary>
        public ActionRibbonCommand NewAsymmetricalEndPointDrawingToolCommand
        {
            get
            {
                if (this.newAsymmetricalEndPointDrawingToolCommand == null)
                {
                    this.newAsymmetricalEndPointDrawingToolCommand = new ActionRibbonCommand(
                        this.NewAsymmetricalEndPointDrawingToolCommand_Executed,
                        this.NewAsymmetricalEndPointDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewEndPointAsymmetricalCommand(
                        this.newAsymmetricalEndPointDrawingToolCommand);
                }

                return this.newAsymmetricalEndPointDrawingToolCommand;
            }
        }

        /// <summary>
        /// Asymmetrical mark-point tool, cached in its field like the others.
        /// </summary>
        public ActionRibbonCommand NewAsymmetricalMarkPointDrawingToolCommand

        {
            get
            {
                if (this.newAsymmetricalMarkPointDrawingToolCommand == null)
                {
                    this.newAsymmetricalMarkPointDrawingToolCommand = new ActionRibbonCommand(
                        this.NewAsymmetricalMarkPointDrawingToolCommand_Executed,
                        this.NewAsymmetricalMarkPointDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewAsymmetricalShapeMarkPointCommand(
                        this.newAsymmetricalMarkPointDrawingToolCommand);
                }

                return this.newAsymmetricalMarkPointDrawingToolCommand;
            }
        }

        /// <summary>
        /// Horizontal control-dimension tool, configured by its helper after construction.
        /// </summary>
        public ActionRibbonCommand NewHorizontalControlDimensionDrawingToolCommand
        {
            get
            {
                if (this.newHorizontalControlDimensionDrawingToolCommand == null)
                {
                    this.newHorizontalControlDimensionDrawingToolCommand = new ActionRibbonCommand(
                        this
                            .NewHorizontalControlDimensionDrawingToolCommand_Executed,
                        this
                            .NewHorizontalControlDimensionDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewHorizontalControlDimensioningCommand(
                        this.newHorizontalControlDimensionDrawingToolCommand);
                }

                return this.newHorizontalControlDimensionDrawingToolCommand;
            }
        }

        /// <summary>
        /// Horizontal dimension tool; compare with the control-dimension command above, which has
        /// its own helper and handlers.
        /// </summary>
        public ActionRibbonCommand NewHorizontalDimensionDrawingToolCommand
        {
            get
            {
                if (this.newHorizontalDimensionDrawingToolCommand == null)
                {
                    this.newHorizontalDimensionDrawingToolCommand = new ActionRibbonCommand(
                        this.NewHorizontalDimensionDrawingToolCommand_Executed,
                        this.NewHorizontalDimensionDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewHorizontalDimensioningCommand(
                        this.newHorizontalDimensionDrawingToolCommand);
                }

                return this.newHorizontalDimensionDrawingToolCommand;
            }
        }

        /// <summary>
        /// Symmetrical end-point tool, counterpart of the asymmetrical one above.
        /// </summary>
        public ActionRibbonCommand NewSymmetricalEndPointDrawingToolCommand
        {
            get
            {
                if (this.newSymmetricalEndPointDrawingToolCommand == null)
                {
                    this.newSymmetricalEndPointDrawingToolCommand = new ActionRibbonCommand(
                        this.NewSymmetricalEndPointDrawingToolCommand_Executed,
                        this.NewSymmetricalEndPointDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewSymmetricalEndPointCommand(
                        this.newSymmetricalEndPointDrawingToolCommand);
                }

                return this.newSymmetricalEndPointDrawingToolCommand;
            }
        }

        /// <summary>
        /// Symmetrical mark-point tool, counterpart of the asymmetrical mark-point command.
        /// </summary>
        public ActionRibbonCommand NewSymmetricalMarkPointDrawingToolCommand

        {
            get
            {
                if (this.newSymmetricalMarkPointDrawingToolCommand == null)
                {
                    this.newSymmetricalMarkPointDrawingToolCommand = new ActionRibbonCommand(
                        this.NewSymmetricalMarkPointDrawingToolCommand_Executed,
                        this.NewSymmetricalMarkPointDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewSymmetricalShapeMarkPointCommand(
                        this.newSymmetricalMarkPointDrawingToolCommand);
                }

                return this.newSymmetricalMarkPointDrawingToolCommand;
            }
        }

        /// <summary>
        /// Vertical control-dimension tool, counterpart of the horizontal one.
        /// </summary>
        public ActionRibbonCommand NewVerticalControlDimensionDrawingToolCommand
        {
            get
            {
                if (this.newVerticalControlDimensionDrawingToolCommand == null)
                {
                    this.newVerticalControlDimensionDrawingToolCommand = new ActionRibbonCommand(
                        this
                            .NewVerticalControlDimensionDrawingToolCommand_Executed,
                        this
                            .NewVerticalControlDimensionDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewVerticalControlDimensioningCommand(
                        this.newVerticalControlDimensionDrawingToolCommand);
                }

                return this.newVerticalControlDimensionDrawingToolCommand;
            }
        }

        /// <summary>
        /// Vertical dimension tool, counterpart of the horizontal one.
        /// </summary>
        public ActionRibbonCommand NewVerticalDimensionDrawingToolCommand
        {
            get
            {
                if (this.newVerticalDimensionDrawingToolCommand == null)
                {
                    this.newVerticalDimensionDrawingToolCommand = new ActionRibbonCommand(
                        this.NewVerticalDimensionDrawingToolCommand_Executed,
                        this.NewVerticalDimensionDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewVerticalDimensioningCommand(
                        this.newVerticalDimensionDrawingToolCommand);
                }

                return this.newVerticalDimensionDrawingToolCommand;
            }
        }

        /// <summary>
        /// Activates NewKnittingRangePresenter through the handlers declared below, configured as
        /// the new knitting range command.
        /// </summary>
        public ActionRibbonCommand NewKnittingAreaDrawingToolCommand
        {
            get
            {
                if (this.newKnittingAreaDrawingToolCommand == null)
                {
                    this.newKnittingAreaDrawingToolCommand = new ActionRibbonCommand(
                        this.NewKnittingAreaDrawingToolCommand_Executed,
                        this.NewKnittingAreaDrawingToolCommand_CanExecute);
                    ActionRibbonCommandHelper.InitAsNewKnittingRangeCommand(
                        this.newKnittingAreaDrawingToolCommand);
                }

                return this.newKnittingAreaDrawingToolCommand;
            }
        }

        /// <summary>
        /// Unlike the others, it is configured inline instead of through ActionRibbonCommandHelper.
        /// Both images come from the same vector graphic, rendered at 16 and 32 pixels. The header
        /// and the label share one translation key, while the description uses a separate tooltip
        /// key. The ?? assignment caches the command on first read like the rest.
        /// </summary>
        public ActionRibbonCommand PointerDrawingToolCommand
        {
            get
            {
                return this.pointerDrawingToolCommand ?? (this.pointerDrawingToolCommand =
                           new ActionRibbonCommand(this.PointerDrawingTool_Executed, this.PointerDrawingToolPointer_CanExecute)
                           {
                               ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolSelection16").CreateBitmap(16, 16),
                               ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolSelection16").CreateBitmap(32, 32),
                               ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolSelection_ToolTip",
                               ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolSelection_Label",
                               LabelTranslationKey = "ShapeGradingViewModel_DrawingToolSelection_Label"
                           });
            }
        }
        #endregion

        public Key16 SelectedKnittingRangeKey { get; set; }

        public Guid LastAddedKnittingRangePlacementPresenterId { get; set; }

        /// <summary>
        /// The CanExecute and Executed pairs below share one pattern. CanExecute passes its tool
        /// kind to CanExecuteHandler, and Executed stores that same kind in DrawingToolsController
        /// with IsMultiAction set to true. Keeping both halves on the same kind is what makes the
        /// clicked button appear checked afterwards.
        /// </summary>
        private bool NewKnittingAreaDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.NewKnittingRangePresenter);
        }

        private void NewKnittingAreaDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.NewKnittingRangePresenter;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Checked state for the remove-join button follows RemoveFixOfPoints, the kind its
        /// Executed handler sets.
        /// </summary>
        private bool RemoveJoinOfPointsDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.RemoveFixOfPoints);
        }

        private void RemoveJoinOfPointsDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.RemoveFixOfPoints;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Checked state for the combine button follows CombineMorphPiecesAsDuo.
        /// </summary>
        private bool CombineFabricPiecesDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.CombineMorphPiecesAsDuo);
        }

        private void CombineFabricPiecesDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.CombineMorphPiecesAsDuo;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Horizontal join button, checked while FixPointsHorizontal is active.
        /// </summary>
        private bool FixPointsHorizontalDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.FixPointsHorizontal);
        }

        private void FixPointsHorizontalDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.FixPointsHorizontal;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Vertical join button, checked while FixPointsVertical is active.
        /// </summary>
        private bool FixPointsVerticalDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.FixPointsVertical);
        }

        private void FixPointsVerticalDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.FixPointsVertical;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Uses the same enum member, spelling included, as the Executed handler below, so the two
        /// stay in step.
        /// </summary>
        private bool MakeTwoPointsVerticalSymmytricalOnPointAxis_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.MakeTwoPointsVerticalSymmytricalOnPointAxis);
        }

        private void MakeTwoPointsVerticalSymmytricalOnPointAxis_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind =
                TelrozoDrawingToolKind.MakeTwoPointsVerticalSymmytricalOnPointAxis;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Horizontal point-axis counterpart of the pair above.
        /// </summary>
        private bool MakeTwoPointsHorizontalSymmytricalOnPointAxis_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.MakeTwoPointsHorizontalSymmytricalOnPointAxis);
        }

        private void MakeTwoPointsHorizontalSymmytricalOnPointAxis_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind =
                TelrozoDrawingToolKind.MakeTwoPointsHorizontalSymmytricalOnPointAxis;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Shared CanExecute body. It returns true in every case, so a tool routed through it is
        /// never disabled. When the ribbon passes an ICheckableCommandParameter, IsChecked becomes
        /// true only for the tool whose kind equals the controller's active kind. For example, with
        /// Eraser active the eraser command reports checked and every other tool reports unchecked.
        /// Handled tells the ribbon that the command has set IsChecked itself. Any other parameter,
        /// including null, only gets the true return value.
        /// </summary>
        private bool CanExecuteHandler(object obj, TelrozoDrawingToolKind drawingToolKind)
        {
            ICheckableCommandParameter checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                checkableCommandParameter.IsChecked = this.DrawingToolsController.CurrentActiveDrawingToolKind == drawingToolKind;
                checkableCommandParameter.Handled = true;
            }

            return true;
        }

        /// <summary>
        /// The copy-dimension tool is tracked under CopyValuesFromSelectedShapeControlPoints, so
        /// this handler and the Executed one below must keep using the same kind.
        /// </summary>
        private bool CopyDimensionDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.CopyValuesFromSelectedShapeControlPoints);
        }

        private void CopyDimensionDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind =
                TelrozoDrawingToolKind.CopyValuesFromSelectedShapeControlPoints;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Copy-properties button, checked while CopyPropertiesFromTo is the active kind.
        /// </summary>
        private bool CopyPropertiesDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.CopyPropertiesFromTo);
        }

        private void CopyPropertiesDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind =
                TelrozoDrawingToolKind.CopyPropertiesFromTo;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Eraser button, checked while Eraser is the active kind.
        /// </summary>
        private bool EraserDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.Eraser);
        }

        private void EraserDrawingToolCommand_Executed()
        {
            this.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.Eraser;
            this.DrawingToolsController.IsMultiAction = true;
        }

        /// <summary>
        /// Reports the make-asymmetrical button as checked while RemoveSymmetryOfShape is the
        /// active tool kind.
        /// </summary>
        private bool MakeAsymmetricalDrawingToolCommand_CanExecute(object obj)
        {
            return this.CanExecuteHandler(obj, TelrozoDrawingToolKind.RemoveSymmetryOfShape);
        }
    }
}
