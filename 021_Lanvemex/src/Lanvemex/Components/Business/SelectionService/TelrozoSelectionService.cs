/*
 * Keeps a shape editor's current selection as one selection collection per kind of item, and works
 * out from it which ribbon commands may run. Nine of the collections report changes to
 * UpdateCanExecuteFunctions, which rebuilds a set of cached flags that the commands' filter
 * methods simply return. The navigation commands move a selection to the next, previous or
 * mirrored item of the same kind by assigning a new SelectedItems to the matching collection. The
 * apply and copy commands take the first selected line, sub line or mark and pass it to the
 * shaping business object inside a copy transaction scope. PublishClearSelection empties every
 * collection while recomputes are suppressed, then recomputes once.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.Business.SelectionService
{
    public partial class TelrozoSelectionService : ITelrozoSelectionService, ICleanup
    {
        /// <summary>
        /// Ribbon commands built in the constructor, each pairing an action method with a filter
        /// that returns one of the cached flags below; the public properties hand out these same
        /// instances.
        /// </summary>
        [NotNull]
        private readonly ActionRibbonCommand _navigateBackwardCommand;

        [NotNull]
        private readonly ActionRibbonCommand _navigateForwardCommand;

        [NotNull]
        private readonly ActionRibbonCommand _navigateMirroredCommand;

        [NotNull]
        private readonly ActionRibbonCommand _applyShapeLineAttributesInOtherSizesCommand;

        /// <summary>
        /// Source of SingleShapeBusiness, used both to look up mirrored lines and marks while
        /// computing flags and to perform every copy to other sizes or to the mirrored side.
        /// </summary>
        [NotNull]
        private readonly IShaping _shaping;

        [NotNull]
        private readonly ActionRibbonCommand _applyShapeMarkFreeInOtherSizesCommand;

        [NotNull]
        private readonly ActionRibbonCommand _copyShapeMarkLineDependedToMirroredShapeLineCommand;

        [NotNull]
        private readonly ActionRibbonCommand _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand;

        [NotNull]
        private readonly ActionRibbonCommand _copyShapeLineAttributesToMirroredShapeLineCommand;

        [NotNull]
        private readonly ActionRibbonCommand _applyShapeLineCurvePropertiesInOtherSizesCommand;

        [NotNull]
        private readonly ActionRibbonCommand _applyShapeMarkLineDependedInOtherSizesCommand;

        /// <summary>
        /// Cached enablement flags. UpdateCanExecuteFunctions recomputes all of them from the
        /// selection, and the filter methods only read them, so a filter's answer is as fresh as
        /// the last recompute.
        /// </summary>
        private bool _canExecuteNavigateForward;
        private bool _canExecuteNavigateBackward;
        private bool _canExecuteNavigateMirrored;
        /// <summary>
        /// Read by two filters: the attribute apply command and the curve-property apply command
        /// share it.
        /// </summary>
        private bool _canExecuteApplyAttributes;
        /// <summary>
        /// Set by the line, sub-line and free-mark blocks of UpdateCanExecuteFunctions; read by the
        /// filter of the line-dependent mark apply command.
        /// </summary>
        private bool _canExecuteApplyPoints;
        /// <summary>
        /// Set only when a single line-dependent mark is selected; read by the filter of the free
        /// mark apply command.
        /// </summary>
        private bool _canExecuteApplyShapeMarkPoints;
        /// <summary>
        /// Set by the line-dependent mark block and the free mark block; read by
        /// CopyMirrorShapeMarkFreeAttributesFilter.
        /// </summary>
        private bool _canExecuteCopyAttributesToMirror;
        private bool _canExecuteMirrorShapeLines;
        private bool _canExecuteMirrorShapeMarks;
        /// <summary>
        /// True only while PublishClearSelection empties the collections. While it is set,
        /// UpdateCanExecuteFunctions returns at once, so the flags are not rebuilt for each
        /// half-cleared state.
        /// </summary>
        private bool _clearInProgress;

        /// <summary>
        /// Starts empty and is handed out by reference through SelectedAndOverlappedShapeItems, so
        /// every caller reads and edits the same map.
        /// </summary>
        [NotNull]
        private readonly IDictionary<IRepositoryItem, IEnumerable<IRepositoryItem>> _selectedAndOverlappedShapeItems;

        /// <summary>
        /// One collection per kind of selectable item. Each is created empty and never replaced, so
        /// callers and subscribers can keep a reference to it; only its SelectedItems change.
        /// </summary>
        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeMarkViewModel> _selectedFreeShapeMarkViewModels;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeLineViewModel> _selectedShapeLineViewModels;

        /// <summary>
        /// Navigation and mirroring from a sub line map it to its main line with GetMainLine and
        /// write the result into the shape line collection, not back into this one.
        /// </summary>
        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeLineViewModel> _selectedShapeSubLineViewModels;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemGradingPointGroupingViewModel> _selectedGradingPointsGroupsViewModels;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemMeasurementViewModel> _selectedMeasurementViewModels;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemFormulaViewModel> _selectedFormulaViewModels;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeMarkViewModel> _selectedLineDependentShapeMarkViewModels;

        [NotNull]
        private readonly ISelectedViewModels<IConcreteDimensioningViewModel> _selectedConcreteDimensioningViewModels;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemControlDimensioningViewModel> _selectedControlDimensioningViewModels;

        /// <summary>
        /// Holds the same item type as the line collections, but is navigated over pattern keys
        /// through the key-based NavigateShapeLine overload rather than by SortIndex.
        /// </summary>
        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeLineViewModel> _selectedShapeLinePointViewModels;

        [NotNull]
        private readonly ISelectedViewModels<IKnittingRangePlacementDataViewModel> _selectedKnittingRangePlacementDataViewModels;

        [NotNull]
        private readonly ISelectedViewModels<IShapeElementViewModel> _selectedShapeElementViewModels;

        public TelrozoSelectionService()
        {
            // Resolved once from the dependency container; every later use goes through _shaping.
            var scriptFunctionBase = DependencyInjectionFactory.GetInstance<IShaping>();

            // Every collection starts with no items and no recompute runs here, so all flags keep
            // their default false until the first selection change.
            _selectedFreeShapeMarkViewModels = new SelectedViewModels<ITableItemShapeMarkViewModel>(Enumerable.Empty<ITableItemShapeMarkViewModel>());
            _selectedShapeLineViewModels = new SelectedViewModels<ITableItemShapeLineViewModel>(Enumerable.Empty<ITableItemShapeLineViewModel>());
            _selectedShapeSubLineViewModels = new SelectedViewModels<ITableItemShapeLineViewModel>(Enumerable.Empty<ITableItemShapeLineViewModel>());
            _selectedGradingPointsGroupsViewModels = new SelectedViewModels<ITableItemGradingPointGroupingViewModel>(Enumerable.Empty<ITableItemGradingPointGroupingViewModel>());
            _selectedMeasurementViewModels = new SelectedViewModels<ITableItemMeasurementViewModel>(Enumerable.Empty<ITableItemMeasurementViewModel>());
            _selectedFormulaViewModels = new SelectedViewModels<ITableItemFormulaViewModel>(Enumerable.Empty<ITableItemFormulaViewModel>());
            _selectedLineDependentShapeMarkViewModels = new SelectedViewModels<ITableItemShapeMarkViewModel>(Enumerable.Empty<ITableItemShapeMarkViewModel>());
            _selectedConcreteDimensioningViewModels = new SelectedViewModels<IConcreteDimensioningViewModel>(Enumerable.Empty<IConcreteDimensioningViewModel>());
            _selectedControlDimensioningViewModels = new SelectedViewModels<ITableItemControlDimensioningViewModel>(Enumerable.Empty<ITableItemControlDimensioningViewModel>());
            _selectedShapeLinePointViewModels = new SelectedViewModels<ITableItemShapeLineViewModel>(Enumerable.Empty<ITableItemShapeLineViewModel>());
            _selectedKnittingRangePlacementDataViewModels = new SelectedViewModels<IKnittingRangePlacementDataViewModel>(Enumerable.Empty<IKnittingRangePlacementDataViewModel>());
            _selectedShapeElementViewModels = new SelectedViewModels<IShapeElementViewModel>(Enumerable.Empty<IShapeElementViewModel>());

            _selectedAndOverlappedShapeItems = new Dictionary<IRepositoryItem, IEnumerable<IRepositoryItem>>();

            _shaping = scriptFunctionBase;

            // These nine collections trigger a recompute. Grading point groups, measurements and
            // formulas have no handler here, but measurements and formulas still count toward
            // HasSingleSelection, so a change to them reaches the flags only at the next recompute
            // that something else triggers.
            _selectedShapeLineViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedShapeSubLineViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedShapeLinePointViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedFreeShapeMarkViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedLineDependentShapeMarkViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedShapeElementViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedConcreteDimensioningViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedControlDimensioningViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;
            _selectedKnittingRangePlacementDataViewModels.SelectedItemsChanged += ReactOnSelectCollectionChanged;

            // Set up related commands
            _navigateForwardCommand = new ActionRibbonCommand(NavigateShapeLineForward, NavigateForwardFilter);
            // The navigation commands also get icon keys and a relative help page; the apply and
            // copy commands below carry only label and tooltip text ids.
            _navigateForwardCommand.ImageSourceSmallKey = "Resources/NavigateForward.xaml";
            _navigateForwardCommand.ImageSourceLargeKey = "Resources/NavigateForward.xaml";
            _navigateForwardCommand.ScreenTipHelpUri = new Uri("tt_ts_shape_line_navigate_forward.htm", UriKind.Relative);
            _navigateForwardCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_NavigateForwardTooltipHeader;
            _navigateForwardCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_NavigateForwardTooltip;
            _navigateForwardCommand.LabelTextCommandId = TranslationCommandIds.Commands_NavigateForward;

            _navigateBackwardCommand = new ActionRibbonCommand(NavigateShapeLineBackward, NavigateBackwardFilter);
            _navigateBackwardCommand.ImageSourceSmallKey = "Resources/NavigateBackward.xaml";
            _navigateBackwardCommand.ImageSourceLargeKey = "Resources/NavigateBackward.xaml";
            _navigateBackwardCommand.ScreenTipHelpUri = new Uri("tt_ts_shape_line_navigate_backward.htm", UriKind.Relative);
            _navigateBackwardCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_NavigateBackwardTooltipHeader;
            _navigateBackwardCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_NavigateBackwardTooltip;
            _navigateBackwardCommand.LabelTextCommandId = TranslationCommandIds.Commands_NavigateBackward;

            _navigateMirroredCommand = new ActionRibbonCommand(NavigateShapeLineMirrored, NavigateMirroredFilter);
            _navigateMirroredCommand.ImageSourceSmallKey = "Resources/NavigateMirrored.xaml";
            _navigateMirroredCommand.ImageSourceLargeKey = "Resources/NavigateMirrored.xaml";
            _navigateMirroredCommand.ScreenTipHelpUri = new Uri("tt_ts_shape_line_navigate_mirrored.htm", UriKind.Relative);
            _navigateMirroredCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_NavigateMirroredTooltipHeader;
            _navigateMirroredCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_NavigateMirroredTooltip;
            _navigateMirroredCommand.LabelTextCommandId = TranslationCommandIds.Commands_NavigateMirrored;

            // The attribute and curve-property apply commands have separate actions, but both of
            // their filters read _canExecuteApplyAttributes.
            _applyShapeLineAttributesInOtherSizesCommand = new ActionRibbonCommand(ApplyAttributesInOtherSizes, ApplyAttributesInOtherSizesFilter);
            _applyShapeLineAttributesInOtherSizesCommand.LabelTextCommandId = TranslationCommandIds.Commands_ApplyAttributesInOtherSizes;
            _applyShapeLineAttributesInOtherSizesCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_ApplyAttributesInOtherSizesTooltipHeader;
            _applyShapeLineAttributesInOtherSizesCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_ApplyAttributesInOtherSizesTooltip;

            _applyShapeLineCurvePropertiesInOtherSizesCommand = new ActionRibbonCommand(ApplyCurvePropertiesInOtherSizes, ApplyCurvePropertiesInOtherSizesFilter);
            _applyShapeLineCurvePropertiesInOtherSizesCommand.LabelTextCommandId = TranslationCommandIds.Commands_ApplyCurveTypeAndAttributesInOtherSizes;
            _applyShapeLineCurvePropertiesInOtherSizesCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_ApplyCurveTypeAndAttributesInOtherSizesTooltipHeader;
            _applyShapeLineCurvePropertiesInOtherSizesCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_ApplyCurveTypeAndAttributesInOtherSizesTooltip;

            // Both mark apply commands use the same label and tooltip ids, so only their actions
            // and filters tell them apart.
            _applyShapeMarkFreeInOtherSizesCommand = new ActionRibbonCommand(ApplyShapeMarkFreeInOtherSizes, ApplyShapeMarkFreeInOtherSizesFilter);
            _applyShapeMarkFreeInOtherSizesCommand.LabelTextCommandId = TranslationCommandIds.Commands_ApplyShapeMarkPointsInOtherSizes;
            _applyShapeMarkFreeInOtherSizesCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_ApplyShapeMarkPointsInOtherSizesTooltipHeader;
            _applyShapeMarkFreeInOtherSizesCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_ApplyShapeMarkPointsInOtherSizesTooltip;

            _applyShapeMarkLineDependedInOtherSizesCommand = new ActionRibbonCommand(ApplyShapeMarkLineDependedInOtherSizes, ApplyShapeMarkLineDependedInOtherSizesFilter);
            _applyShapeMarkLineDependedInOtherSizesCommand.LabelTextCommandId = TranslationCommandIds.Commands_ApplyShapeMarkPointsInOtherSizes;
            _applyShapeMarkLineDependedInOtherSizesCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_ApplyShapeMarkPointsInOtherSizesTooltipHeader;
            _applyShapeMarkLineDependedInOtherSizesCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_ApplyShapeMarkPointsInOtherSizesTooltip;

            // Enabled together with the line mirror copy, since both filters read flags that are
            // set from the same mirror lookup of a single line or sub line.
            _copyShapeMarkLineDependedToMirroredShapeLineCommand = new ActionRibbonCommand(CopyShapeMarkLineDependedToMirroredShapeLine, CopyShapeMarkLineDependedToMirroredShapeLineFilter);
            _copyShapeMarkLineDependedToMirroredShapeLineCommand.LabelTextCommandId = TranslationCommandIds.Commands_CopyShapeMarksToMirroredShapeLine;
            _copyShapeMarkLineDependedToMirroredShapeLineCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_CopyShapeMarksToMirroredShapeLineTooltipHeader;
            _copyShapeMarkLineDependedToMirroredShapeLineCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_CopyShapeMarksToMirroredShapeLineTooltip;

            // The action reads the line-dependent mark selection, and the filter reads
            // _canExecuteCopyAttributesToMirror.
            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand = new ActionRibbonCommand(CopyShapeMarkFreeAttributesToMirroredShapeMark, CopyMirrorShapeMarkFreeAttributesFilter);
            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand.LabelTextCommandId = TranslationCommandIds.Commands_CopyShapeMarkPointToMirroredShapeMarkPoint;
            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_CopyShapeMarkPointToMirroredShapeMarkPointTooltipHeader;
            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_CopyShapeMarkPointToMirroredShapeMarkPointTooltip;

            _copyShapeLineAttributesToMirroredShapeLineCommand = new ActionRibbonCommand(CopyShapeLineAttributesToMirroredShapeLine, CopyShapeLineAttributesToMirroredShapeLineFilter);
            _copyShapeLineAttributesToMirroredShapeLineCommand.LabelTextCommandId = TranslationCommandIds.Commands_CopyShapeLineAttributesToMirroredShapeLine;
            _copyShapeLineAttributesToMirroredShapeLineCommand.ScreenTipHeaderCommandId = TranslationCommandIds.Commands_CopyShapeLineAttributesToMirroredShapeLineTooltipHeader;
            _copyShapeLineAttributesToMirroredShapeLineCommand.ScreenTipDescriptionCommandId = TranslationCommandIds.Commands_CopyShapeLineAttributesToMirroredShapeLineTooltip;
        }

        /// <summary>
        /// Rebuilds every cached flag from scratch. Forward and backward navigation depend only on
        /// the total selection count; the other flags start false and are raised by up to four
        /// blocks, one for each kind that has exactly one selected item. The blocks run in order
        /// and later ones overwrite flags set by earlier ones, so with one line and one
        /// line-dependent mark selected, the mark's mirror lookup decides
        /// _canExecuteNavigateMirrored.
        /// </summary>
        public void UpdateCanExecuteFunctions()
        {
            // Skips the work during PublishClearSelection, which recomputes once itself after
            // every collection is empty.
            if (_clearInProgress)
            {
                return;
            }

            // Example: one selected shape line and nothing else gives a total of 1, so both
            // directions are enabled; a line plus a mark gives 2 and disables both.
            _canExecuteNavigateBackward = HasSingleSelection();
            _canExecuteNavigateForward = _canExecuteNavigateBackward;
            // Reset before the blocks so that a flag from an earlier selection never survives when
            // no block applies.
            _canExecuteNavigateMirrored = false;
            _canExecuteMirrorShapeLines = false;
            _canExecuteApplyPoints = false;
            _canExecuteCopyAttributesToMirror = false;
            _canExecuteApplyAttributes = false;
            _canExecuteApplyShapeMarkPoints = false;
            _canExecuteMirrorShapeMarks = false;

            // Only an exactly single line counts; two selected lines leave the mirror and apply
            // flags false.
            if (_selectedShapeLineViewModels.SelectedItems.Count() == 1)
            {
                var selectedShapeLine = _selectedShapeLineViewModels.SelectedItems.First();
                var singleShapeViewModel = selectedShapeLine.ShapeElementViewModel.SingleShapeViewModel;

                // A null result disables both mirrored navigation and the shape line mirror copy
                // for this line.
                var currentMirroredShapeLine = _shaping.SingleShapeBusiness.GetMirroredOverOriginShapeLine(selectedShapeLine);
                _canExecuteNavigateMirrored = currentMirroredShapeLine != null;
                _canExecuteMirrorShapeLines = _canExecuteNavigateMirrored;
                var shapeData = singleShapeViewModel.SingleShape;
                // Needs at least two shape elements in the shape; with a single element the apply
                // commands stay disabled.
                _canExecuteApplyAttributes = shapeData.AllShapeElements.Count() > 1;
                _canExecuteMirrorShapeMarks = _canExecuteNavigateMirrored;
                _canExecuteApplyPoints = shapeData.AllShapeElements.Count() > 1;
            }

            // Same checks as for a main line, applied to a single sub line, and overwriting the
            // line block's results when both hold.
            if (_selectedShapeSubLineViewModels.SelectedItems.Count() == 1)
            {
                var selectedSubLine = _selectedShapeSubLineViewModels.SelectedItems.First();
                var singleShapeViewModel = selectedSubLine.ShapeElementViewModel.SingleShapeViewModel;

                var currentMirroredShapeLine = _shaping.SingleShapeBusiness.GetMirroredOverOriginShapeLine(selectedSubLine);
                _canExecuteNavigateMirrored = currentMirroredShapeLine != null;
                _canExecuteMirrorShapeLines = _canExecuteNavigateMirrored;
                var shapeData = singleShapeViewModel.SingleShape;
                _canExecuteApplyAttributes = shapeData.AllShapeElements.Count() > 1;
                _canExecuteMirrorShapeMarks = _canExecuteNavigateMirrored;
                _canExecuteApplyPoints = shapeData.AllShapeElements.Count() > 1;
            }

            // A single line-dependent mark enables mirrored navigation and the mark mirror copy
            // when its mirror exists, and enables the mark apply flag when the shape has more than
            // one element.
            if (_selectedLineDependentShapeMarkViewModels.SelectedItems.Count() == 1)
            {
                var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.SelectedItems.First();
                // Marks reach their shape directly, not through their ShapeElementViewModel as lines do.
                var singleShapeViewModel = selectedShapeMark.SingleShapeViewModel;

                var currentMirroredShapeMark = _shaping.SingleShapeBusiness.GetMirroredOverOriginShapeMarkVm(selectedShapeMark);
                _canExecuteNavigateMirrored = currentMirroredShapeMark != null;
                _canExecuteCopyAttributesToMirror = _canExecuteNavigateMirrored;
                var shapeData = singleShapeViewModel.SingleShape;
                _canExecuteApplyShapeMarkPoints = shapeData.AllShapeElements.Count() > 1;
            }

            // A free mark affects only the two flags below, and only when it references a shape
            // line; a mark without one leaves every flag as the earlier blocks set it.
            if (_selectedFreeShapeMarkViewModels.SelectedItems.Count() == 1)
            {
                var selectedShapeMark = _selectedFreeShapeMarkViewModels.SelectedItems.First();
                var singleShapeViewModel = selectedShapeMark.SingleShapeViewModel;

                var shapeLineRef = selectedShapeMark.TableItemShapeLineViewModel;
                if (shapeLineRef != null)
                {
                    // The mirror is looked up for the mark's shape line, not for the mark itself.
                    var currentMirroredShapeLine = _shaping.SingleShapeBusiness.GetMirroredOverOriginShapeLine(shapeLineRef);
                    _canExecuteCopyAttributesToMirror = currentMirroredShapeLine != null;
                    var shapeData = singleShapeViewModel.SingleShape;
                    _canExecuteApplyPoints = shapeData.AllShapeElements.Count() > 1;
                }
            }
        }

        /// <summary>
        /// Sums ten collections and compares the total with 1. Control dimensionings and grading
        /// point groups are not counted, so selecting only one of them never enables navigation.
        /// </summary>
        private bool HasSingleSelection()
        {
            return 0 +
                _selectedShapeLineViewModels.SelectedItems.Count() +
                _selectedShapeSubLineViewModels.SelectedItems.Count() +
                _selectedShapeLinePointViewModels.SelectedItems.Count() +
                _selectedLineDependentShapeMarkViewModels.SelectedItems.Count() +
                _selectedFreeShapeMarkViewModels.SelectedItems.Count() +
                _selectedShapeElementViewModels.SelectedItems.Count() +
                _selectedKnittingRangePlacementDataViewModels.SelectedItems.Count() +
                _selectedConcreteDimensioningViewModels.SelectedItems.Count() +
                _selectedFormulaViewModels.SelectedItems.Count() +
                _selectedMeasurementViewModels.SelectedItems.Count() ==
                1;
        }

        /// <summary>
        /// Generic so that one method can be subscribed to collections of every item type; the
        /// sender and the arguments are ignored.
        /// </summary>
        private void ReactOnSelectCollectionChanged<T>([NotNull] object o, [NotNull] EventArgs<IEnumerable<T>> eventArgs)
        {
            UpdateCanExecuteFunctions();
        }

        public ActionRibbonCommand NavigateBackwardCommand
        {
            [NotNull] [UsedImplicitly]
            get { return _navigateBackwardCommand; }
        }

        public ActionRibbonCommand NavigateForwardCommand
        {
            [NotNull] [UsedImplicitly]
            get { return _navigateForwardCommand; }
        }

        public ActionRibbonCommand NavigateMirroredCommand
        {
            [NotNull] [UsedImplicitly]
            get { return _navigateMirroredCommand; }
        }

        /// <summary>
        /// Finds the neighbour of a pattern-level shape point inside the shape element that owns
        /// its key. Points with a table are split by kind into lines L and free points F, each kept
        /// in ShapeLinesRef order, and together they form one ring: going forward, L0, L1, …, Ln-1,
        /// then the free points from last to first, then back to L0. Returns null when no element
        /// owns the key.
        /// </summary>
        private ITableItemRefShapeLine NavigateShapeLine(
            [NotNull] ISingleShape shapeData,
            [NotNull] ITableItemRefShapeLine currentShapeLine,
            bool navigateBackward)
        {
            // The owning element is the first whose ShapeLineKeys contain the key; points in other
            // elements are never reached.
            var shapeElement = shapeData.AllShapeElements.FirstOrDefault(element => element.ShapeLineKeys.Contains(currentShapeLine.Key));

            if (shapeElement == null)
            {
                return null;
            }

            // Only entries with a table take part, so the current point's position is its index in
            // these filtered key lists.
            var shapeLines = shapeElement.ShapeLinesRef.Where(line => line.Table != null && line.ShapePointKind == TableOfShapePointsKind.ShapeLine).Select(line => line.Key).ToList();
            var shapeFreePoints = shapeElement.ShapeLinesRef.Where(line => line.Table != null && line.ShapePointKind == TableOfShapePointsKind.FreePoint).Select(line => line.Key).ToList();

            var shapeLineRef = Key16.Empty;

            if (currentShapeLine.ShapePointKind == TableOfShapePointsKind.ShapeLine)
            {
                // A key that is not in the list gives index -1; if free points exist, backward
                // then picks F0 and forward picks the first line.
                var index = shapeLines.IndexOf(currentShapeLine.Key);
                if (shapeFreePoints.Count > 0)
                {
                    if (navigateBackward)
                    {
                        // Example with lines L0..L2 and free points F0..F1: backward from L0 goes
                        // to F0, and backward from L2 goes to L1.
                        shapeLineRef = index > 0 ? shapeLines[index - 1] : shapeFreePoints[0];
                    }
                    else
                    {
                        // Forward from the last line, L2, enters the free points at their end, F1;
                        // forward from L1 goes to L2.
                        shapeLineRef = index == (shapeLines.Count - 1) ? shapeFreePoints[shapeFreePoints.Count - 1] : shapeLines[index + 1];
                    }
                }
                else
                {
                    if (navigateBackward)
                    {
                        // Without free points the lines form a plain ring: backward from L0 wraps
                        // to the last line, and forward from the last line wraps to L0.
                        shapeLineRef = index > 0 ? shapeLines[index - 1] : shapeLines[shapeLines.Count - 1];
                    }
                    else
                    {
                        shapeLineRef = index == (shapeLines.Count - 1) ? shapeLines[0] : shapeLines[index + 1];
                    }
                }
            }
            else if (currentShapeLine.ShapePointKind == TableOfShapePointsKind.FreePoint)
            {
                // Free points are walked in reverse list order, matching the entry points chosen
                // above, so a step forward and a step backward always undo each other.
                var index = shapeFreePoints.IndexOf(currentShapeLine.Key);

                if (shapeLines.Count > 0)
                {
                    if (navigateBackward)
                    {
                        // With L0..L2 and F0..F1: backward from F1, the last free point, returns
                        // to L2; backward from F0 goes to F1.
                        shapeLineRef = index == (shapeFreePoints.Count - 1) ? shapeLines[shapeLines.Count - 1] : shapeFreePoints[index + 1];
                    }
                    else
                    {
                        // Forward from F1 goes to F0, and forward from F0 leaves the free points
                        // for L0.
                        shapeLineRef = index > 0 ? shapeFreePoints[index - 1] : shapeLines[0];
                    }
                }
                else
                {
                    if (navigateBackward)
                    {
                        // With only free points, they form a plain ring in list order that wraps
                        // at both ends.
                        shapeLineRef = index > 0 ? shapeFreePoints[index - 1] : shapeFreePoints[shapeFreePoints.Count - 1];
                    }
                    else
                    {
                        shapeLineRef = index == (shapeFreePoints.Count - 1) ? shapeFreePoints[0] : shapeFreePoints[index + 1];
                    }
                }
            }

            // The chosen key is resolved against all of the element's ShapeLinesRef entries, not
            // only the filtered ones, by comparing the inner Key values.
            return shapeElement.ShapeLinesRef.FirstOrDefault(line => line.Key.Key == shapeLineRef.Key);
        }

        /// <summary>
        /// Forward and backward navigation share this dispatcher. Each non-empty collection starts
        /// its own navigation; the filters enable these commands only when exactly one item is
        /// selected in total, so normally one branch runs. Concrete dimensionings, formulas and
        /// measurements have no branch here, so the command does nothing for them.
        /// </summary>
        private void NavigateShapeLine(bool navigateBackward)
        {
            if (_selectedShapeLineViewModels.SelectedItems.Any())
            {
                // Line and sub-line selections use the same helper, which prefers the main line
                // selection and otherwise maps the sub line to its main line.
                NavigateShapeLineHelper(navigateBackward);
            }

            if (_selectedShapeSubLineViewModels.SelectedItems.Any())
            {
                NavigateShapeLineHelper(navigateBackward);
            }

            if (_selectedLineDependentShapeMarkViewModels.SelectedItems.Any())
            {
                NavigateShapeMarkLineDepended(navigateBackward);
            }

            if (_selectedFreeShapeMarkViewModels.SelectedItems.Any())
            {
                NavigateShapeMarkFree(navigateBackward);
            }

            if (_selectedShapeLinePointViewModels.SelectedItems.Any())
            {
                NavigateShapeLinePoint(navigateBackward);
            }

            if (_selectedShapeElementViewModels.SelectedItems.Any())
            {
                NavigateShapeElement(navigateBackward);
            }

            if (_selectedKnittingRangePlacementDataViewModels.SelectedItems.Any())
            {
                NavigateKnittingRangePlacement(navigateBackward);
            }
        }

        /// <summary>
        /// Cycles through every mark of the shape in TableShapeMarkViewModel order, not only the
        /// marks on the same line, and replaces the selection with the result.
        /// </summary>
        private void NavigateShapeMarkLineDepended(bool navigateBackward)
        {
            var selectedShapeMarkLineDepended = _selectedLineDependentShapeMarkViewModels.SelectedItems.First();
            // First() needs a non-empty selection, which the dispatcher ensures; this check only
            // catches a null entry.
            if (selectedShapeMarkLineDepended == null)
            {
                return;
            }

            var shapeMarkViewModels = selectedShapeMarkLineDepended.SingleShapeViewModel.TableShapeMarkViewModel.Items.ToList();
            ITableItemShapeMarkViewModel destinationShapeMark;
            if (navigateBackward)
            {
                // Example with marks M0..M2: backward from M0 gives -1 and wraps to M2; forward
                // from M2 gives 3 and wraps to M0.
                var index = shapeMarkViewModels.IndexOf(selectedShapeMarkLineDepended) - 1;
                destinationShapeMark = index < 0 ? shapeMarkViewModels.Last() : shapeMarkViewModels[index];
            }
            else
            {
                var index = shapeMarkViewModels.IndexOf(selectedShapeMarkLineDepended) + 1;
                destinationShapeMark = index >= shapeMarkViewModels.Count ? shapeMarkViewModels.First() : shapeMarkViewModels[index];
            }

            _selectedLineDependentShapeMarkViewModels.SelectedItems = new[] { destinationShapeMark };
        }

        private void NavigateKnittingRangePlacement(bool navigateBackward)
        {
            var selectedKnittingRangePlacement = _selectedKnittingRangePlacementDataViewModels.SelectedItems.First();
            if (selectedKnittingRangePlacement == null)
            {
                return;
            }

            // Builds one list: first the placements of every shape line of the base shape element,
            // then those of every mark in the shape. Navigation runs over that combined order, so
            // it passes from the last line placement straight to the first mark placement.
            var knittingRangePlacements = selectedKnittingRangePlacement.ShapeMarkViewModel.SingleShapeViewModel.BaseShapeElementViewModel.TableItemShapeLineCollection.SelectMany(sl => sl.KnittingRangePlacementCollection).ToList();
            knittingRangePlacements.AddRange(selectedKnittingRangePlacement.ShapeMarkViewModel.SingleShapeViewModel.TableShapeMarkViewModel.Items.SelectMany(sm => sm.KnittingRangePlacementCollection));
            // A placement that is not in the list gives -1; forward then moves to 0, and backward
            // moves to -2, which the wrap below turns into the last index.
            var index = knittingRangePlacements.IndexOf(selectedKnittingRangePlacement);

            if (navigateBackward)
            {
                index--;
            }
            else
            {
                index++;
            }

            // Wraps at both ends. Example with three placements: forward from index 2 gives 3,
            // which is reset to 0; backward from 0 gives -1, which becomes 2.
            if (index >= knittingRangePlacements.Count)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = knittingRangePlacements.Count - 1;
            }

            _selectedKnittingRangePlacementDataViewModels.SelectedItems = new[] { knittingRangePlacements[index] };
        }

        private void NavigateShapeElement(bool navigateBackward)
        {
            var selectedShapeElement = _selectedShapeElementViewModels.SelectedItems.First();
            // Extension elements are left out, so navigation skips them; a selected extension is
            // not in the list and, with index -1, moves to the first element going forward or the
            // last going backward.
            var shapeElements = selectedShapeElement.SingleShapeViewModel.ShapeElementViewModelCollection.Where(element => !element.IsExtension()).ToList();
            var index = shapeElements.IndexOf(selectedShapeElement);

            // Example with three elements: backward from index 0 wraps to 2, and forward from 2
            // wraps to 0.
            if (navigateBackward)
            {
                index--;
                if (index < 0)
                {
                    index = shapeElements.Count - 1;
                }
            }
            else
            {
                index++;
                if (index >= shapeElements.Count)
                {
                    index = 0;
                }
            }

            var newSelection = shapeElements[index];
            // Catches a null entry in the element collection; the selection is then left
            // unchanged.
            if (newSelection == null)
            {
                return;
            }

            _selectedShapeElementViewModels.SelectedItems = new List<IShapeElementViewModel> { newSelection };
        }

        /// <summary>
        /// Navigates from the selected main line, or from the main line of the selected sub line
        /// when no main line is selected, and always writes the result into the shape line
        /// collection.
        /// </summary>
        private void NavigateShapeLineHelper(bool navigateBackward)
        {
            var selectedShapeElementOrSubElement = _selectedShapeLineViewModels.SelectedItems.FirstOrDefault();

            if (selectedShapeElementOrSubElement == null)
            {
                selectedShapeElementOrSubElement = _selectedShapeSubLineViewModels.SelectedItems.FirstOrDefault();
                selectedShapeElementOrSubElement = selectedShapeElementOrSubElement?.GetMainLine();

                if (selectedShapeElementOrSubElement == null)
                {
                    return;
                }
            }

            var shapeElementViewModel = selectedShapeElementOrSubElement.ShapeElementViewModel;

            // Uses the view-model overload with every point eligible, ordered by SortIndex, rather
            // than the key-based overload over pattern data.
            var shapePoint = NavigateShapePoint(shapeElementViewModel, selectedShapeElementOrSubElement, navigateBackward, onlyWithShapeMarks: false);

            _selectedShapeLineViewModels.SelectedItems = new[] { shapePoint };
        }

        /// <summary>
        /// Same cycle as the key-based overload, but over view models whose data is still in its
        /// table, sorted by SortIndex. With onlyWithShapeMarks, points that carry no marks are
        /// dropped first, so the walk only stops where a mark can be selected.
        /// </summary>
        private ITableItemShapeLineViewModel NavigateShapePoint(IShapeElementViewModel shapeElementViewModel, ITableItemShapeLineViewModel selectedElement, bool navigateBackward, bool onlyWithShapeMarks)
        {
            var shapeLines = shapeElementViewModel.TableItemShapeLineCollection.Where(sl => sl.DataItem.Table != null && sl.ShapePointKind == TableOfShapePointsKind.ShapeLine).OrderBy(v => v.SortIndex).ToList();
            var freePoints = shapeElementViewModel.TableItemShapeLineCollection.Where(sl => sl.DataItem.Table != null && sl.ShapePointKind == TableOfShapePointsKind.FreePoint).OrderBy(v => v.SortIndex).ToList();

            // When filtering, the selected point itself drops out if it has no marks, and IndexOf
            // then returns -1; NavigateShapeMarkFree only passes a point that holds the current
            // mark, so that point stays in.
            if (onlyWithShapeMarks)
            {
                shapeLines = shapeLines.Where(sl => sl.TableItemShapeMarkCollection.Count > 0).ToList();
                freePoints = freePoints.Where(sl => sl.TableItemShapeMarkCollection.Count > 0).ToList();
            }

            ITableItemShapeLineViewModel destinationShapePoint = null;

            // The branches pick neighbours exactly as the key-based overload does: forward runs
            // through the lines in order, then through the free points from last to first, then
            // back to the first line.
            if (selectedElement.ShapePointKind == TableOfShapePointsKind.ShapeLine)
            {
                var shapeLineIndex = shapeLines.IndexOf(selectedElement);
                if (freePoints.Count > 0)
                {
                    if (navigateBackward)
                    {
                        // Example with lines A, B in SortIndex order and free point F: backward
                        // from A gives F, forward from B gives F, and forward from F gives A.
                        destinationShapePoint = shapeLineIndex > 0 ? shapeLines[shapeLineIndex - 1] : freePoints[0];
                    }
                    else
                    {
                        destinationShapePoint = shapeLineIndex == (shapeLines.Count - 1) ? freePoints[freePoints.Count - 1] : shapeLines[shapeLineIndex + 1];
                    }
                }
                else
                {
                    if (navigateBackward)
                    {
                        destinationShapePoint = shapeLineIndex > 0 ? shapeLines[shapeLineIndex - 1] : shapeLines[shapeLines.Count - 1];
                    }
                    else
                    {
                        destinationShapePoint = shapeLineIndex == (shapeLines.Count - 1) ? shapeLines[0] : shapeLines[shapeLineIndex + 1];
                    }
                }
            }
            else if (selectedElement.ShapePointKind == TableOfShapePointsKind.FreePoint)
            {
                // When lines exist, backward from the last free point returns to the last line,
                // and forward from the first free point returns to the first line.
                var freePointIndex = freePoints.IndexOf(selectedElement);
                if (shapeLines.Count > 0)
                {
                    if (navigateBackward)
                    {
                        destinationShapePoint = freePointIndex == (freePoints.Count - 1) ? shapeLines[shapeLines.Count - 1] : freePoints[freePointIndex + 1];
                    }
                    else
                    {
                        destinationShapePoint = freePointIndex > 0 ? freePoints[freePointIndex - 1] : shapeLines[0];
                    }
                }
                else
                {
                    if (navigateBackward)
                    {
                        destinationShapePoint = freePointIndex > 0 ? freePoints[freePointIndex - 1] : freePoints[freePoints.Count - 1];
                    }
                    else
                    {
                        destinationShapePoint = freePointIndex == (freePoints.Count - 1) ? freePoints[0] : freePoints[freePointIndex + 1];
                    }
                }
            }

            // Stays null when the selected point's kind is neither a shape line nor a free point.
            return destinationShapePoint;
        }

        /// <summary>
        /// Steps through the marks of one shape point and, after the last of them, moves to the
        /// first mark of the neighbouring point that has marks.
        /// </summary>
        private void NavigateShapeMarkFree(bool navigateBackward)
        {
            var selectedShapeMark = _selectedFreeShapeMarkViewModels.SelectedItems.First();
            if (selectedShapeMark == null)
            {
                return;
            }

            // The element and the point both come from the mark's TableItemShapeLineViewModel, so
            // a free mark is navigated within its own shape element.
            var shapeElementViewModel = selectedShapeMark.TableItemShapeLineViewModel.ShapeElementViewModel;
            var selectedShapePoint = selectedShapeMark.TableItemShapeLineViewModel;
            ITableItemShapeMarkViewModel destinationShapeMark;
            // Example with marks A, B, C on one point: forward goes A to B and B to C; from C, in
            // either direction, the selection moves to the first mark of the next or previous
            // point that has marks, as found by NavigateShapePoint with the mark filter.
            if (selectedShapePoint.TableItemShapeMarkCollection.Last() == selectedShapeMark)
            {
                destinationShapeMark = NavigateShapePoint(shapeElementViewModel, selectedShapePoint, navigateBackward, onlyWithShapeMarks: true)
                    .TableItemShapeMarkCollection.First();
            }
            else if (navigateBackward)
            {
                // Backward from B gives A; backward from A gives -1 and wraps to C on the same
                // point.
                var index = selectedShapePoint.TableItemShapeMarkCollection.IndexOf(selectedShapeMark) - 1;
                destinationShapeMark = index < 0 ? selectedShapePoint.TableItemShapeMarkCollection.Last() : selectedShapePoint.TableItemShapeMarkCollection[index];
            }
            else
            {
                // Forward from any mark except the last one, which the first branch handles, moves
                // to the next mark on the same point.
                var index = selectedShapePoint.TableItemShapeMarkCollection.IndexOf(selectedShapeMark) + 1;
                destinationShapeMark = index >= selectedShapePoint.TableItemShapeMarkCollection.Count ? selectedShapePoint.TableItemShapeMarkCollection.First() : selectedShapePoint.TableItemShapeMarkCollection[index];
            }

            _selectedFreeShapeMarkViewModels.SelectedItems = new[] { destinationShapeMark };
        }

        /// <summary>
        /// Works on pattern data rather than on view models: it finds the neighbour with the
        /// key-based NavigateShapeLine and maps it back to a view model of the same element.
        /// </summary>
        private void NavigateShapeLinePoint(bool navigateBackward)
        {
            var selectedShapePoint = _selectedShapeLinePointViewModels.SelectedItems.First();
            if (selectedShapePoint == null)
            {
                return;
            }

            // Returns early when the shape has no shape line table, since the
            // key-based walk needs that table.
            var shapeData = selectedShapePoint.ShapeElementViewModel.SingleShapeViewModel.SingleShape;
            // Without a shape line table the selection is left unchanged.
            if (shapeData.TableShapeLine == null)
            {
                return;
            }

            // Passes the point's DataItem, so the walk follows the ShapeLinesRef order of the
            // owning element rather than SortIndex.
            var previewOrNextMainShapeLine = NavigateShapeLine(shapeData, selectedShapePoint.DataItem, navigateBackward);
            // The neighbour found in the pattern is mapped back to the view model whose
            // DataItem equals it.
            var destinationShapePoint = selectedShapePoint.ShapeElementViewModel.TableItemShapeLineCollection.FirstOrDefault(sl => Equals(sl.DataItem, previewOrNextMainShapeLine));
            _selectedShapeLinePointViewModels.SelectedItems = new[] { destinationShapePoint };
        }

        /// <summary>
        /// Command action; the argument is navigateBackward, so forward passes false.
        /// </summary>
        private void NavigateShapeLineForward()
        {
            NavigateShapeLine(false);
        }

        private void NavigateShapeLineBackward()
        {
            NavigateShapeLine(true);
        }

        /// <summary>
        /// For a single main line, a single sub line and a single line-dependent mark, replaces the
        /// selection with its mirror over the origin. The blocks run in turn, so the first block
        /// can change the line collection before the third block reads the mark collection.
        /// </summary>
        private void NavigateShapeLineMirrored()
        {
            if (_selectedShapeLineViewModels.SelectedItems.Count() == 1)
            {
                var selectedShapeLine = _selectedShapeLineViewModels.SelectedItems.FirstOrDefault();
                if (selectedShapeLine != null)
                {
                    var currentMirroredShapeLine = _shaping.SingleShapeBusiness.GetMirroredOverOriginShapeLine(selectedShapeLine);
                    _selectedShapeLineViewModels.SelectedItems = new[] { currentMirroredShapeLine };
                }
            }

            if (_selectedShapeSubLineViewModels.SelectedItems.Count() == 1)
            {
                var selectedShapeSubLine = _selectedShapeSubLineViewModels.SelectedItems.FirstOrDefault();
                // A sub line is mirrored through its main line, and the mirror becomes the main
                // line selection.
                selectedShapeSubLine = selectedShapeSubLine?.GetMainLine();
                if (selectedShapeSubLine != null)
                {
                    var currentMirroredShapeLine = _shaping.SingleShapeBusiness.GetMirroredOverOriginShapeLine(selectedShapeSubLine);
                    _selectedShapeLineViewModels.SelectedItems = new[] { currentMirroredShapeLine };
                }
            }

            if (_selectedLineDependentShapeMarkViewModels.SelectedItems.Count() == 1)
            {
                var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.SelectedItems.FirstOrDefault();
                if (selectedShapeMark != null)
                {
                    var currentMirroredShapeMark = _shaping.SingleShapeBusiness.GetMirroredOverOriginShapeMarkVm(selectedShapeMark);
                    _selectedLineDependentShapeMarkViewModels.SelectedItems = new[] { currentMirroredShapeMark };
                }
            }
        }

        public ActionRibbonCommand ApplyShapeLineAttributesInOtherSizesCommand
        {
            get { return _applyShapeLineAttributesInOtherSizesCommand; }
        }

        public ActionRibbonCommand ApplyShapeLineCurvePropertiesInOtherSizesCommand
        {
            get { return _applyShapeLineCurvePropertiesInOtherSizesCommand; }
        }

        public ActionRibbonCommand ApplyShapeMarkFreeInOtherSizesCommand
        {
            get { return _applyShapeMarkFreeInOtherSizesCommand; }
        }

        public ActionRibbonCommand ApplyShapeMarkLineDependedInOtherSizesCommand
        {
            get { return _applyShapeMarkLineDependedInOtherSizesCommand; }
        }

        public ActionRibbonCommand CopyShapeLineAttributesToMirroredShapeLineCommand
        {
            [NotNull] [UsedImplicitly]
            get { return _copyShapeLineAttributesToMirroredShapeLineCommand; }
        }

        public ActionRibbonCommand CopyShapeMarkFreeAttributesToMirroredShapeMarkCommand
        {
            [NotNull] [UsedImplicitly]
            get { return _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand; }
        }

        public ActionRibbonCommand CopyShapeMarkLineDependedToMirroredShapeLineCommand
        {
            [NotNull] [UsedImplicitly]
            get { return _copyShapeMarkLineDependedToMirroredShapeLineCommand; }
        }

        [NotNull]
        public IDictionary<IRepositoryItem, IEnumerable<IRepositoryItem>> SelectedAndOverlappedShapeItems
        {
            [NotNull] [UsedImplicitly]
            get { return _selectedAndOverlappedShapeItems; }
        }

        public ISelectedViewModels<ITableItemShapeMarkViewModel> SelectedFreeShapeMarkViewModels
        {
            get { return _selectedFreeShapeMarkViewModels; }
        }

        public ISelectedViewModels<ITableItemShapeLineViewModel> SelectedShapeLineViewModels
        {
            get { return _selectedShapeLineViewModels; }
        }

        public ISelectedViewModels<ITableItemShapeLineViewModel> SelectedShapeSubLineViewModels
        {
            get { return _selectedShapeSubLineViewModels; }
        }

        public ISelectedViewModels<ITableItemGradingPointGroupingViewModel> SelectedGradingPointsGroupsViewModels
        {
            get { return _selectedGradingPointsGroupsViewModels; }
        }

        public ISelectedViewModels<ITableItemMeasurementViewModel> SelectedMeasurementViewModels
        {
            get { return _selectedMeasurementViewModels; }
        }

        public ISelectedViewModels<ITableItemFormulaViewModel> SelectedFormulaViewModels
        {
            get { return _selectedFormulaViewModels; }
        }

        public ISelectedViewModels<ITableItemShapeMarkViewModel> SelectedLineDependentShapeMarkViewModels
        {
            get { return _selectedLineDependentShapeMarkViewModels; }
        }

        public ISelectedViewModels<IConcreteDimensioningViewModel> SelectedConcreteDimensioningViewModels
        {
            get { return _selectedConcreteDimensioningViewModels; }
        }

        public ISelectedViewModels<ITableItemControlDimensioningViewModel> SelectedControlDimensioningViewModels
        {
            get { return _selectedControlDimensioningViewModels; }
        }

        public ISelectedViewModels<ITableItemShapeLineViewModel> SelectedShapeLinePointViewModels
        {
            get { return _selectedShapeLinePointViewModels; }
        }

        public ISelectedViewModels<IKnittingRangePlacementDataViewModel> SelectedKnittingRangePlacementDataViewModels
        {
            get { return _selectedKnittingRangePlacementDataViewModels; }
        }

        public ISelectedViewModels<IShapeElementViewModel> SelectedShapeElementViewModels
        {
            get { return _selectedShapeElementViewModels; }
        }

        public void Cleanup()
        {
            this.Clear();
        }

        /// <summary>
        /// Empties all twelve collections, including the three that have no change handler, and
        /// then rebuilds the flags once.
        /// </summary>
        public void PublishClearSelection()
        {
            // Set first so that any change notifications raised by the assignments below leave the
            // flags alone.
            _clearInProgress = true;

            _selectedShapeLineViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeLineViewModel>();
            _selectedShapeSubLineViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeLineViewModel>();
            _selectedShapeLinePointViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeLineViewModel>();
            _selectedLineDependentShapeMarkViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeMarkViewModel>();
            _selectedFreeShapeMarkViewModels.SelectedItems = Enumerable.Empty<ITableItemShapeMarkViewModel>();
            _selectedShapeElementViewModels.SelectedItems = Enumerable.Empty<IShapeElementViewModel>();
            _selectedConcreteDimensioningViewModels.SelectedItems = Enumerable.Empty<IConcreteDimensioningViewModel>();
            _selectedControlDimensioningViewModels.SelectedItems = Enumerable.Empty<ITableItemControlDimensioningViewModel>();
            _selectedKnittingRangePlacementDataViewModels.SelectedItems = Enumerable.Empty<IKnittingRangePlacementDataViewModel>();
            _selectedMeasurementViewModels.SelectedItems = Enumerable.Empty<ITableItemMeasurementViewModel>();
            _selectedFormulaViewModels.SelectedItems = Enumerable.Empty<ITableItemFormulaViewModel>();
            _selectedGradingPointsGroupsViewModels.SelectedItems = Enumerable.Empty<ITableItemGradingPointGroupingViewModel>();

            // Reset before the final recompute; otherwise UpdateCanExecuteFunctions would return
            // at once and keep the old flags.
            _clearInProgress = false;

            // With every collection empty, the total is 0 and no block applies, so every flag ends
            // up false.
            UpdateCanExecuteFunctions();
        }

        /// <summary>
        /// Copies the selected line's attributes and then its line-dependent mark points to all
        /// sizes. Both copies run inside the same TransactionUnit scope.
        /// </summary>
        private void ApplyAttributesInOtherSizes()
        {
            // A main line is preferred; the first sub line is used only when no main line is
            // selected, and nothing happens when neither is selected.
            var selectedShapeLine = _selectedShapeLineViewModels.SelectedItems.FirstOrDefault() ?? _selectedShapeSubLineViewModels.SelectedItems.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (new TransactionUnit(TransactionId.Copy))
                {
                    _shaping.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizes, selectedShapeLine);
                    _shaping.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeMarkLinePointsToAllSizes, selectedShapeLine);
                }
            }
        }

        /// <summary>
        /// Copies only the line's geometry to all sizes, inside its own copy transaction scope.
        /// </summary>
        private void ApplyCurvePropertiesInOtherSizes()
        {
            var selectedShapeLine = _selectedShapeLineViewModels.SelectedItems.FirstOrDefault() ?? _selectedShapeSubLineViewModels.SelectedItems.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (new TransactionUnit(TransactionId.Copy))
                {
                    _shaping.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeLineGeometryToAllSizes, selectedShapeLine);
                }
            }
        }

        /// <summary>
        /// Takes its mark from the line-dependent mark selection and copies that mark's point
        /// attributes to all sizes; nothing happens when that selection is empty.
        /// </summary>
        private void ApplyShapeMarkFreeInOtherSizes()
        {
            var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.SelectedItems.FirstOrDefault();
            if (selectedShapeMark != null)
            {
                using (new TransactionUnit(TransactionId.Copy))
                {
                    _shaping.SingleShapeBusiness.CopyShapeMarkDataToMirrorredSideOrToAllSizes(CopyShapeMarkDataKind.CopyShapeMarkPointAttributesToAllSizes, selectedShapeMark);
                }
            }
        }

        /// <summary>
        /// Copies the mark points of the selected main line to all sizes; unlike the other line
        /// actions, it does not fall back to the sub-line selection.
        /// </summary>
        private void ApplyShapeMarkLineDependedInOtherSizes()
        {
            var selectedShapeLine = _selectedShapeLineViewModels.SelectedItems.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (new TransactionUnit(TransactionId.Copy))
                {
                    _shaping.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeMarkLinePointsToAllSizes, selectedShapeLine);
                }
            }
        }

        /// <summary>
        /// Copies the line-dependent marks' points, from the selected line or sub line.
        /// </summary>
        private void CopyShapeMarkLineDependedToMirroredShapeLine()
        {
            var selectedShapeLine = _selectedShapeLineViewModels.SelectedItems.FirstOrDefault() ?? _selectedShapeSubLineViewModels.SelectedItems.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (new TransactionUnit(TransactionId.Copy))
                {
                    _shaping.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeMarkLinePointsToMirroredShapeLine, selectedShapeLine);
                }
            }
        }

        /// <summary>
        /// Copies the shape line's attributes.
        /// </summary>
        private void CopyShapeLineAttributesToMirroredShapeLine()
        {
            // Main line first, then sub line, as in the other line copy actions.
            var selectedOutline = _selectedShapeLineViewModels.SelectedItems.FirstOrDefault() ?? _selectedShapeSubLineViewModels.SelectedItems.FirstOrDefault();

            if (selectedOutline != null)
            {
                using (new TransactionUnit(TransactionId.Copy))
                {
                    _shaping.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeLineAttributesToMirroredLine, selectedOutline);
                }
            }
        }

        /// <summary>
        /// Copies the point attributes of the first selected line-dependent mark to its mirrored
        /// mark; nothing happens when no such mark is selected.
        /// </summary>
        private void CopyShapeMarkFreeAttributesToMirroredShapeMark()
        {
            var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.SelectedItems.FirstOrDefault();
            if (selectedShapeMark != null)
            {
                using (new TransactionUnit(TransactionId.Copy))
                {
                    _shaping.SingleShapeBusiness.CopyShapeMarkDataToMirrorredSideOrToAllSizes(CopyShapeMarkDataKind.CopyShapeMarkPointAttributesToMirroredShapeMarkPoint, selectedShapeMark);
                }
            }
        }

        /// <summary>
        /// Filters ignore their argument and return a cached flag, so a command's enablement
        /// changes only when UpdateCanExecuteFunctions runs.
        /// </summary>
        private bool NavigateMirroredFilter(object arg)
        {
            return _canExecuteNavigateMirrored;
        }

        private bool NavigateForwardFilter(object arg)
        {
            return _canExecuteNavigateForward;
        }

        private bool NavigateBackwardFilter(object arg)
        {
            return _canExecuteNavigateBackward;
        }

        private bool ApplyAttributesInOtherSizesFilter(object arg)
        {
            return _canExecuteApplyAttributes;
        }

        /// <summary>
        /// Shares _canExecuteApplyAttributes with the attribute apply filter, so both commands are
        /// enabled together.
        /// </summary>
        private bool ApplyCurvePropertiesInOtherSizesFilter(object arg)
        {
            return _canExecuteApplyAttributes;
        }

        /// <summary>
        /// Reads the flag that only a single line-dependent mark selection raises.
        /// </summary>
        private bool ApplyShapeMarkFreeInOtherSizesFilter(object arg)
        {
            return _canExecuteApplyShapeMarkPoints;
        }

        private bool ApplyShapeMarkLineDependedInOtherSizesFilter(object arg)
        {
            // Raised by a single line, a single sub line, or a single free mark that references a
            // line, whenever the shape has more than one element.
            return _canExecuteApplyPoints;
        }

        private bool CopyShapeMarkLineDependedToMirroredShapeLineFilter(object arg)
        {
            // Raised together with the line mirror flag, that is, when a single line or sub line
            // has a mirror.
            return _canExecuteMirrorShapeMarks;
        }

        private bool CopyMirrorShapeMarkFreeAttributesFilter(object arg)
        {
            // Raised by a single line-dependent mark that has a mirror, or by a single free mark
            // whose line has a mirror.
            return _canExecuteCopyAttributesToMirror;
        }

        private bool CopyShapeLineAttributesToMirroredShapeLineFilter(object arg)
        {
            return _canExecuteMirrorShapeLines;
        }
    }
}
