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
    /// <summary>
    /// Central selection state for the shape editor. It keeps one selection collection per kind of
    /// item and owns the ribbon commands that act on that selection. The enabled state of every
    /// command comes from cached flags that UpdateCanExecuteFunctions recomputes.
    /// </summary>
    public partial class TelrozoSelectionService : ITelrozoSelectionService, ICleanup
    {
        [NotNull]
        private readonly ActionRibbonCommand _navigateBackwardCommand;

        [NotNull]
        private readonly ActionRibbonCommand _navigateForwardCommand;

        [NotNull]
        private readonly ActionRibbonCommand _navigateMirroredCommand;

        [NotNull]
        private readonly ActionRibbonCommand _applyShapeLineAttributesInOtherSizesCommand;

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
        /// Cached can-execute flags. The command filters return these as they are and never
        /// evaluate the selection themselves, so a flag is only current after
        /// UpdateCanExecuteFunctions has run.
        /// </summary>
        private bool _canExecuteNavigateForward;
        private bool _canExecuteNavigateBackward;
        private bool _canExecuteNavigateMirrored;
        private bool _canExecuteApplyAttributes;
        private bool _canExecuteApplyPoints;
        private bool _canExecuteApplyShapeMarkPoints;
        private bool _canExecuteCopyAttributesToMirror;
        private bool _canExecuteMirrorShapeLines;
        private bool _canExecuteMirrorShapeMarks;
        /// <summary>
        /// Set only while PublishClearSelection empties the collections. Each emptied collection
        /// raises its change event, and this flag keeps UpdateCanExecuteFunctions from running once
        /// per collection on a half-cleared state.
        /// </summary>
        private bool _clearInProgress;

        /// <summary>
        /// The service exposes this map but never fills or reads it itself.
        /// </summary>
        [NotNull]
        private readonly IDictionary<IRepositoryItem, IEnumerable<IRepositoryItem>> _selectedAndOverlappedShapeItems;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeMarkViewModel> _selectedFreeShapeMarkViewModels;

        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeLineViewModel> _selectedShapeLineViewModels;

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

        [NotNull]
        private readonly ISelectedViewModels<ITableItemShapeLineViewModel> _selectedShapeLinePointViewModels;

        [NotNull]
        private readonly ISelectedViewModels<IKnittingRangePlacementDataViewModel> _selectedKnittingRangePlacementDataViewModels;

        [NotNull]
        private readonly ISelectedViewModels<IShapeElementViewModel> _selectedShapeElementViewModels;

        public TelrozoSelectionService()
        {
            // The shaping service is resolved from the container once, here. All mirror lookups
            // and copy operations go through it.
            var scriptFunctionBase = DependencyInjectionFactory.GetInstance<IShaping>();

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

            // Only these collections trigger a recompute of the command flags. Changes to grading
            // point groups, measurements or formulas do not refresh them, even though
            // HasSingleSelection counts measurements and formulas.
            _selectedShapeLineViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedShapeSubLineViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedShapeLinePointViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedFreeShapeMarkViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedLineDependentShapeMarkViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedShapeElementViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedConcreteDimensioningViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedControlDimensioningViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;
            _selectedKnittingRangePlacementDataViewModels.ReactOnSelectionChanged += ReactOnSelectCollectionChanged;

            // Set up related commands
            _navigateForwardCommand = new ActionRibbonCommand(execute: NavigateShapeLineForward, canExecute: NavigateForwardFilter, isEnabled: false);
            _navigateForwardCommand.CommandGraphicSource16X16("Resources/NavigateForward.xaml");
            _navigateForwardCommand.CommandGraphicSource32X32("Resources/NavigateForward.xaml");
            _navigateForwardCommand.TooltipHelpFile("tt_ts_shape_line_navigate_forward.htm", UiSystemState.BasicTooltip);
            _navigateForwardCommand.TooltipHeader(TranslationCommandIds.ShapeElementNavigateForward);
            _navigateForwardCommand.TooltipDescription(TranslationCommandIds.ShapeElementNavigateForward);
            _navigateForwardCommand.TranslationName(TranslationCommandIds.ShapeElementNavigateForward);

            _navigateBackwardCommand = new ActionRibbonCommand(execute: NavigateShapeLineBackward, canExecute: NavigateBackwardFilter, isEnabled: false);
            _navigateBackwardCommand.CommandGraphicSource16X16("Resources/NavigateBackward.xaml");
            _navigateBackwardCommand.CommandGraphicSource32X32("Resources/NavigateBackward.xaml");
            _navigateBackwardCommand.TooltipHelpFile("tt_ts_shape_line_navigate_backward.htm", UiSystemState.BasicTooltip);
            _navigateBackwardCommand.TooltipHeader(TranslationCommandIds.ShapeElementNavigateBackward);
            _navigateBackwardCommand.TooltipDescription(TranslationCommandIds.ShapeElementNavigateBackward);
            _navigateBackwardCommand.TranslationName(TranslationCommandIds.ShapeElementNavigateBackward);

            _navigateMirroredCommand = new ActionRibbonCommand(execute: NavigateShapeLineMirrored, canExecute: NavigateMirroredFilter, isEnabled: false);
            _navigateMirroredCommand.CommandGraphicSource16X16("Resources/NavigateMirrored.xaml");
            _navigateMirroredCommand.CommandGraphicSource32X32("Resources/NavigateMirrored.xaml");
            _navigateMirroredCommand.TooltipHelpFile("tt_ts_shape_line_navigate_mirrored.htm", UiSystemState.BasicTooltip);
            _navigateMirroredCommand.TooltipHeader(TranslationCommandIds.ShapeElementNavigateMirrored);
            _navigateMirroredCommand.TooltipDescription(TranslationCommandIds.ShapeElementNavigateMirrored);
            _navigateMirroredCommand.TranslationName(TranslationCommandIds.ShapeElementNavigateMirrored);

            // The curve-properties command below uses the same flag as this one, so both are
            // enabled or disabled together.
            _applyShapeLineAttributesInOtherSizesCommand = new ActionRibbonCommand(execute: ApplyAttributesInOtherSizes, canExecute: ApplyAttributesInOtherSizesFilter, isEnabled: false);
            _applyShapeLineAttributesInOtherSizesCommand.TranslationName(TranslationCommandIds.ShapeLineApplyAttributesInOtherSizes);
            _applyShapeLineAttributesInOtherSizesCommand.TooltipHeader(TranslationCommandIds.ShapeLineApplyAttributesInOtherSizes);
            _applyShapeLineAttributesInOtherSizesCommand.TooltipDescription(TranslationCommandIds.ShapeLineApplyAttributesInOtherSizes);

            _applyShapeLineCurvePropertiesInOtherSizesCommand = new ActionRibbonCommand(execute: ApplyCurvePropertiesInOtherSizes, canExecute: ApplyCurvePropertiesInOtherSizesFilter, isEnabled: false);
            _applyShapeLineCurvePropertiesInOtherSizesCommand.TranslationName(TranslationCommandIds.ShapeLineApplyCurvePropertiesInOtherSizes);
            _applyShapeLineCurvePropertiesInOtherSizesCommand.TooltipHeader(TranslationCommandIds.ShapeLineApplyCurvePropertiesInOtherSizes);
            _applyShapeLineCurvePropertiesInOtherSizesCommand.TooltipDescription(TranslationCommandIds.ShapeLineApplyCurvePropertiesInOtherSizes);

            // Both apply-in-other-sizes mark commands share one translation id, so they show the
            // same caption and tooltip.
            _applyShapeMarkFreeInOtherSizesCommand = new ActionRibbonCommand(execute: ApplyShapeMarkFreeInOtherSizes, canExecute: ApplyShapeMarkFreeInOtherSizesFilter, isEnabled: false);
            _applyShapeMarkFreeInOtherSizesCommand.TranslationName(TranslationCommandIds.ShapeLineApplyPointsInOtherSizes);
            _applyShapeMarkFreeInOtherSizesCommand.TooltipHeader(TranslationCommandIds.ShapeLineApplyPointsInOtherSizes);
            _applyShapeMarkFreeInOtherSizesCommand.TooltipDescription(TranslationCommandIds.ShapeLineApplyPointsInOtherSizes);

            _applyShapeMarkLineDependedInOtherSizesCommand = new ActionRibbonCommand(execute: ApplyShapeMarkLineDependedInOtherSizes, canExecute: ApplyShapeMarkLineDependedInOtherSizesFilter, isEnabled: false);
            _applyShapeMarkLineDependedInOtherSizesCommand.TranslationName(TranslationCommandIds.ShapeLineApplyPointsInOtherSizes);
            _applyShapeMarkLineDependedInOtherSizesCommand.TooltipHeader(TranslationCommandIds.ShapeLineApplyPointsInOtherSizes);
            _applyShapeMarkLineDependedInOtherSizesCommand.TooltipDescription(TranslationCommandIds.ShapeLineApplyPointsInOtherSizes);

            _copyShapeMarkLineDependedToMirroredShapeLineCommand = new ActionRibbonCommand(execute: CopyShapeMarkLineDependedToMirroredShapeLine, canExecute: CopyShapeMarkLineDependedToMirroredShapeLineFilter, isEnabled: false);
            _copyShapeMarkLineDependedToMirroredShapeLineCommand.TranslationName(TranslationCommandIds.ShapeElementCopyLineDependedToMirror);
            _copyShapeMarkLineDependedToMirroredShapeLineCommand.TooltipHeader(TranslationCommandIds.ShapeElementCopyLineDependedToMirror);
            _copyShapeMarkLineDependedToMirroredShapeLineCommand.TooltipDescription(TranslationCommandIds.ShapeElementCopyLineDependedToMirror);

            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand = new ActionRibbonCommand(execute: CopyShapeMarkFreeAttributesToMirroredShapeMark, canExecute: CopyMirrorShapeMarkFreeAttributesFilter, isEnabled: false);
            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand.TranslationName(TranslationCommandIds.ShapeElementCopyFreeAttributesToMirror);
            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand.TooltipHeader(TranslationCommandIds.ShapeElementCopyFreeAttributesToMirror);
            _copyShapeMarkFreeAttributesToMirroredShapeMarkCommand.TooltipDescription(TranslationCommandIds.ShapeElementCopyFreeAttributesToMirror);

            _copyShapeLineAttributesToMirroredShapeLineCommand = new ActionRibbonCommand(execute: CopyShapeLineAttributesToMirroredShapeLine, canExecute: CopyShapeLineAttributesToMirroredShapeLineFilter, isEnabled: false);
            _copyShapeLineAttributesToMirroredShapeLineCommand.TranslationName(TranslationCommandIds.ShapeElementCopyAttributesToMirror);
            _copyShapeLineAttributesToMirroredShapeLineCommand.TooltipHeader(TranslationCommandIds.ShapeElementCopyAttributesToMirror);
            _copyShapeLineAttributesToMirroredShapeLineCommand.TooltipDescription(TranslationCommandIds.ShapeElementCopyAttributesToMirror);
        }

        /// <summary>
        /// Recomputes every cached command flag from the current selection. Forward and back
        /// navigation need exactly one selected item across all counted collections. All other
        /// flags start false and are only set by the blocks below.
        /// </summary>
        public void UpdateCanExecuteFunctions()
        {
            // Skipped while a clear is in progress. PublishClearSelection calls this method once
            // after the clear ends.
            if (_clearInProgress)
            {
                return;
            }

            _canExecuteNavigateBackward = HasSingleSelection();
            _canExecuteNavigateForward = _canExecuteNavigateBackward;
            // Reset all flags before the blocks run, so nothing carries over from an earlier
            // selection.
            _canExecuteNavigateMirrored = false;
            _canExecuteMirrorShapeLines = false;
            _canExecuteApplyPoints = false;
            _canExecuteCopyAttributesToMirror = false;
            _canExecuteApplyAttributes = false;
            _canExecuteApplyShapeMarkPoints = false;
            _canExecuteMirrorShapeMarks = false;

            // The blocks run in order and a later one overwrites flags set by an earlier one. With
            // a shape line and a sub line both selected, the sub line block decides the shared
            // flags.
            if (_selectedShapeLineViewModels.Count() == 1)
            {
                var selectedShapeLine = _selectedShapeLineViewModels.First();
                var singleShapeViewModel = selectedShapeLine.ShapeRef().Shape();

                // A null mirrored element means the line has no counterpart. That disables mirror
                // navigation and both mirror-copy commands.
                var currentMirroredShapeLine = _shaping.GetMirroredPartialPatternElement(selectedShapeLine);
                _canExecuteNavigateMirrored = currentMirroredShapeLine != null;
                _canExecuteMirrorShapeLines = _canExecuteNavigateMirrored;
                var shapeData = singleShapeViewModel.ShapeData();
                // Copying to other sizes only makes sense when the shape has more than one
                // element. With a single element both apply flags stay false.
                _canExecuteApplyAttributes = shapeData.ShapeElements().Count() > 1;
                _canExecuteMirrorShapeMarks = _canExecuteNavigateMirrored;
                _canExecuteApplyPoints = shapeData.ShapeElements().Count() > 1;
            }

            if (_selectedShapeSubLineViewModels.Count() == 1)
            {
                var selectedSubLine = _selectedShapeSubLineViewModels.First();
                var singleShapeViewModel = selectedSubLine.ShapeRef().Shape();

                var currentMirroredShapeLine = _shaping.GetMirroredPartialPatternElement(selectedSubLine);
                _canExecuteNavigateMirrored = currentMirroredShapeLine != null;
                _canExecuteMirrorShapeLines = _canExecuteNavigateMirrored;
                var shapeData = singleShapeViewModel.ShapeData();
                _canExecuteApplyAttributes = shapeData.ShapeElements().Count() > 1;
                _canExecuteMirrorShapeMarks = _canExecuteNavigateMirrored;
                _canExecuteApplyPoints = shapeData.ShapeElements().Count() > 1;
            }

            // A line-dependent mark sets the copy-to-mirror flag and the mark-points flag. It
            // leaves the shape-line mirror flags as the earlier blocks set them.
            if (_selectedLineDependentShapeMarkViewModels.Count() == 1)
            {
                var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.First();
                // Marks reach their shape through MainShapeRef, not through ShapeRef as lines do.
                var singleShapeViewModel = selectedShapeMark.MainShapeRef();

                var currentMirroredShapeMark = _shaping.GetMirroredPartialPatternElement(selectedShapeMark);
                _canExecuteNavigateMirrored = currentMirroredShapeMark != null;
                _canExecuteCopyAttributesToMirror = _canExecuteNavigateMirrored;
                var shapeData = singleShapeViewModel.ShapeData();
                _canExecuteApplyShapeMarkPoints = shapeData.ShapeElements().Count() > 1;
            }

            if (_selectedFreeShapeMarkViewModels.Count() == 1)
            {
                var selectedShapeMark = _selectedFreeShapeMarkViewModels.First();
                var singleShapeViewModel = selectedShapeMark.MainShapeRef();

                var shapeLineRef = selectedShapeMark.ShapeLineRef();
                // A free mark with no shape line reference leaves the copy-to-mirror and
                // apply-points flags untouched.
                if (shapeLineRef != null)
                {
                    // For a free mark, the mirror check uses the mark's shape line, not the mark
                    // itself.
                    var currentMirroredShapeLine = _shaping.GetMirroredPartialPatternElement(shapeLineRef);
                    _canExecuteCopyAttributesToMirror = currentMirroredShapeLine != null;
                    var shapeData = singleShapeViewModel.ShapeData();
                    _canExecuteApplyPoints = shapeData.ShapeElements().Count() > 1;
                }
            }
        }

        /// <summary>
        /// True only when the combined count across the listed collections is exactly one. For
        /// example, one shape line plus one measurement gives 2, which disables navigation. Grading
        /// point groups and control dimensioning are not counted.
        /// </summary>
        private bool HasSingleSelection()
        {
            return 0 +
                _selectedShapeLineViewModels.Count() +
                _selectedShapeSubLineViewModels.Count() +
                _selectedShapeLinePointViewModels.Count() +
                _selectedLineDependentShapeMarkViewModels.Count() +
                _selectedFreeShapeMarkViewModels.Count() +
                _selectedShapeElementViewModels.Count() +
                _selectedKnittingRangePlacementDataViewModels.Count() +
                _selectedConcreteDimensioningViewModels.Count() +
                _selectedFormulaViewModels.Count() +
                _selectedMeasurementViewModels.Count() ==
                1;
        }

        /// <summary>
        /// Shared handler for every subscribed collection. The event payload is ignored, and the
        /// flags are always rebuilt from the full state.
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
        /// Finds the neighbour of a shape line entry by key within the shape element that contains
        /// it. Deleted entries are skipped. The result is null when no element contains the current
        /// key.
        /// </summary>
        private ITableItemRefShapeLine NavigateShapeLine(
            [NotNull] ISingleShape shapeData,
            [NotNull] ITableItemRefShapeLine currentShapeLine,
            bool navigateBackward)
        {
            var shapeElement = shapeData.ShapeElements().FirstOrDefault(element => element.ShapeLineKeys().Contains(currentShapeLine.Key()));

            if (shapeElement == null)
            {
                return null;
            }

            // Shape lines keep their stored order. Free points form a second list that the walk
            // visits in reverse.
            var shapeLines = shapeElement.ShapeLineRefs().Where(line => !line.IsDeleted() && line.Kind() == TableOfShapePointsKind.ShapeLine).Select(line => line.Key()).ToList();
            var shapeFreePoints = shapeElement.ShapeLineRefs().Where(line => !line.IsDeleted() && line.Kind() == TableOfShapePointsKind.FreePoint).Select(line => line.Key()).ToList();

            // Stays Key16.Empty when the current entry is neither a shape line nor a free point.
            // The lookup below then compares against that key.
            var shapeLineRef = Key16.Empty;

            // The walk forms one cycle: the shape lines in order, then the free points from last
            // to first. With lines [A,B,C] and free points [P,Q], forward goes A→B→C→Q→P→A and
            // backward goes the other way. With only one kind present, that list wraps on itself.
            if (currentShapeLine.Kind() == TableOfShapePointsKind.ShapeLine)
            {
                var index = shapeLines.IndexOf(currentShapeLine.Key());
                if (shapeFreePoints.Count > 0)
                {
                    if (navigateBackward)
                    {
                        shapeLineRef = index > 0 ? shapeLines[index - 1] : shapeFreePoints[0];
                    }
                    else
                    {
                        shapeLineRef = index == (shapeLines.Count - 1) ? shapeFreePoints[shapeFreePoints.Count - 1] : shapeLines[index + 1];
                    }
                }
                else
                {
                    if (navigateBackward)
                    {
                        shapeLineRef = index > 0 ? shapeLines[index - 1] : shapeLines[shapeLines.Count - 1];
                    }
                    else
                    {
                        shapeLineRef = index == (shapeLines.Count - 1) ? shapeLines[0] : shapeLines[index + 1];
                    }
                }
            }
            else if (currentShapeLine.Kind() == TableOfShapePointsKind.FreePoint)
            {
                var index = shapeFreePoints.IndexOf(currentShapeLine.Key());

                if (shapeLines.Count > 0)
                {
                    if (navigateBackward)
                    {
                        shapeLineRef = index == (shapeFreePoints.Count - 1) ? shapeLines[shapeLines.Count - 1] : shapeFreePoints[index + 1];
                    }
                    else
                    {
                        shapeLineRef = index > 0 ? shapeFreePoints[index - 1] : shapeLines[0];
                    }
                }
                else
                {
                    if (navigateBackward)
                    {
                        shapeLineRef = index > 0 ? shapeFreePoints[index - 1] : shapeFreePoints[shapeFreePoints.Count - 1];
                    }
                    else
                    {
                        shapeLineRef = index == (shapeFreePoints.Count - 1) ? shapeFreePoints[0] : shapeFreePoints[index + 1];
                    }
                }
            }

            // Matches on the inner Key value, not on the Key16 instance.
            return shapeElement.ShapeLineRefs().FirstOrDefault(line => line.Key().Key == shapeLineRef.Key);
        }

        /// <summary>
        /// Each non-empty collection is navigated in turn. Since the command needs a single
        /// selection, normally only one branch runs.
        /// </summary>
        private void NavigateShapeLine(bool navigateBackward)
        {
            if (_selectedShapeLineViewModels.Any())
            {
                // Both the shape line branch and the sub line branch call the same helper. The
                // helper itself decides which selection to start from.
                NavigateShapeLineHelper(navigateBackward);
            }

            if (_selectedShapeSubLineViewModels.Any())
            {
                NavigateShapeLineHelper(navigateBackward);
            }

            if (_selectedLineDependentShapeMarkViewModels.Any())
            {
                NavigateShapeMarkLineDepended(navigateBackward);
            }

            if (_selectedFreeShapeMarkViewModels.Any())
            {
                NavigateShapeMarkFree(navigateBackward);
            }

            if (_selectedShapeLinePointViewModels.Any())
            {
                NavigateShapeLinePoint(navigateBackward);
            }

            if (_selectedShapeElementViewModels.Any())
            {
                NavigateShapeElement(navigateBackward);
            }

            if (_selectedKnittingRangePlacementDataViewModels.Any())
            {
                NavigateKnittingRangePlacement(navigateBackward);
            }
        }

        private void NavigateShapeMarkLineDepended(bool navigateBackward)
        {
            var selectedShapeMarkLineDepended = _selectedLineDependentShapeMarkViewModels.First();
            if (selectedShapeMarkLineDepended == null)
            {
                return;
            }

            var shapeMarkViewModels = selectedShapeMarkLineDepended.MainShapeRef().ShapeMarks().ToList();
            ITableItemShapeMarkViewModel destinationShapeMark;
            if (navigateBackward)
            {
                // Wraps around: stepping back from the first mark selects the last mark, and
                // stepping forward from the last mark selects the first.
                var index = shapeMarkViewModels.IndexOf(selectedShapeMarkLineDepended) - 1;
                destinationShapeMark = index < 0 ? shapeMarkViewModels.Last() : shapeMarkViewModels[index];
            }
            else
            {
                var index = shapeMarkViewModels.IndexOf(selectedShapeMarkLineDepended) + 1;
                destinationShapeMark = index >= shapeMarkViewModels.Count ? shapeMarkViewModels.First() : shapeMarkViewModels[index];
            }

            _selectedLineDependentShapeMarkViewModels.Select(new[] { destinationShapeMark });
        }

        private void NavigateKnittingRangePlacement(bool navigateBackward)
        {
            var selectedKnittingRangePlacement = _selectedKnittingRangePlacementDataViewModels.First();
            if (selectedKnittingRangePlacement == null)
            {
                return;
            }

            // The list holds the placements of all shape lines of the main shape, followed by
            // those of all its shape marks. Stepping past either end wraps across both groups.
            var knittingRangePlacements = selectedKnittingRangePlacement.ShapeMarkLineDependedRef().MainShapeRef().MainShape().ShapeLines().SelectMany(sl => sl.KnittingRangePlacements()).ToList();
            knittingRangePlacements.AddRange(selectedKnittingRangePlacement.ShapeMarkLineDependedRef().MainShapeRef().ShapeMarks().SelectMany(sm => sm.KnittingRangePlacements()));
            var index = knittingRangePlacements.IndexOf(selectedKnittingRangePlacement);

            if (navigateBackward)
            {
                index--;
            }
            else
            {
                index++;
            }

            if (index >= knittingRangePlacements.Count)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = knittingRangePlacements.Count - 1;
            }

            _selectedKnittingRangePlacementDataViewModels.Select(new[] { knittingRangePlacements[index] });
        }

        private void NavigateShapeElement(bool navigateBackward)
        {
            var selectedShapeElement = _selectedShapeElementViewModels.First();
            // Extension elements are left out. A selected extension is not in the list, so IndexOf
            // gives -1: forward then lands on index 0, and backward wraps to the last element.
            var shapeElements = selectedShapeElement.Shape().ShapeElements().Where(element => !element.IsExtension).ToList();
            var index = shapeElements.IndexOf(selectedShapeElement);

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
            if (newSelection == null)
            {
                return;
            }

            _selectedShapeElementViewModels.Select(new List<IShapeElementViewModel> { newSelection });
        }

        /// <summary>
        /// Starts from the selected shape line. With none, it starts from the partner point of the
        /// selected sub line. The result is always put into the shape line selection, so navigating
        /// from a sub line moves the selection to a main line.
        /// </summary>
        private void NavigateShapeLineHelper(bool navigateBackward)
        {
            var selectedShapeElementOrSubElement = _selectedShapeLineViewModels.FirstOrDefault();

            if (selectedShapeElementOrSubElement == null)
            {
                selectedShapeElementOrSubElement = _selectedShapeSubLineViewModels.FirstOrDefault();
                selectedShapeElementOrSubElement = selectedShapeElementOrSubElement?.PartnerPatternPoint();

                if (selectedShapeElementOrSubElement == null)
                {
                    return;
                }
            }

            var shapeElementViewModel = selectedShapeElementOrSubElement.ShapeRef();

            var shapePoint = NavigateShapePoint(shapeElementViewModel, selectedShapeElementOrSubElement, navigateBackward, onlyWithShapeMarks: false);

            _selectedShapeLineViewModels.Select(new[] { shapePoint });
        }

        /// <summary>
        /// Same cycle as the key-based overload, but over view models that are valid and sorted by
        /// OrderNumber. With onlyWithShapeMarks, points that carry no marks are dropped first, so
        /// the walk only stops where a mark can be selected.
        /// </summary>
        private ITableItemShapeLineViewModel NavigateShapePoint(IShapeElementViewModel shapeElementViewModel, ITableItemShapeLineViewModel selectedElement, bool navigateBackward, bool onlyWithShapeMarks)
        {
            var shapeLines = shapeElementViewModel.ShapeLines().Where(sl => sl.IsValid && sl.ShapePointKind == TableOfShapePointsKind.ShapeLine).OrderBy(v => v.OrderNumber).ToList();
            var freePoints = shapeElementViewModel.ShapeLines().Where(sl => sl.IsValid && sl.ShapePointKind == TableOfShapePointsKind.FreePoint).OrderBy(v => v.OrderNumber).ToList();

            if (onlyWithShapeMarks)
            {
                shapeLines = shapeLines.Where(sl => sl.ShapeMarks().Count > 0).ToList();
                freePoints = freePoints.Where(sl => sl.ShapeMarks().Count > 0).ToList();
            }

            // Stays null when the selected element is neither a shape line nor a free point.
            ITableItemShapeLineViewModel destinationShapePoint = null;

            if (selectedElement.ShapePointKind == TableOfShapePointsKind.ShapeLine)
            {
                var shapeLineIndex = shapeLines.IndexOf(selectedElement);
                if (freePoints.Count > 0)
                {
                    if (navigateBackward)
                    {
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

            return destinationShapePoint;
        }

        /// <summary>
        /// Inside one point, the marks wrap in the chosen direction. From the point's last mark,
        /// the walk moves on to the first mark of the next point that has marks. This branch is
        /// checked before the direction, so it applies both forward and backward.
        /// </summary>
        private void NavigateShapeMarkFree(bool navigateBackward)
        {
            var selectedShapeMark = _selectedFreeShapeMarkViewModels.First();
            if (selectedShapeMark == null)
            {
                return;
            }

            // A free mark reaches its element through its shape line, unlike a line-dependent
            // mark.
            var shapeElementViewModel = selectedShapeMark.ShapeLineRef().ShapeRef();
            var selectedShapePoint = selectedShapeMark.ShapeLineRef();
            ITableItemShapeMarkViewModel destinationShapeMark;
            if (selectedShapePoint.ShapeMarks().Last() == selectedShapeMark)
            {
                destinationShapeMark = NavigateShapePoint(shapeElementViewModel, selectedShapePoint, navigateBackward, onlyWithShapeMarks: true)
                    .ShapeMarks().First();
            }
            else if (navigateBackward)
            {
                var index = selectedShapePoint.ShapeMarks().IndexOf(selectedShapeMark) - 1;
                destinationShapeMark = index < 0 ? selectedShapePoint.ShapeMarks().Last() : selectedShapePoint.ShapeMarks()[index];
            }
            else
            {
                var index = selectedShapePoint.ShapeMarks().IndexOf(selectedShapeMark) + 1;
                destinationShapeMark = index >= selectedShapePoint.ShapeMarks().Count ? selectedShapePoint.ShapeMarks().First() : selectedShapePoint.ShapeMarks()[index];
            }

            _selectedFreeShapeMarkViewModels.Select(new[] { destinationShapeMark });
        }

        private void NavigateShapeLinePoint(bool navigateBackward)
        {
            var selectedShapePoint = _selectedShapeLinePointViewModels.First();
            if (selectedShapePoint == null)
            {
                return;
            }

            // Returns early when the pattern has no reference shape line table, since the
            // key-based walk needs that table.
            var shapeData = selectedShapePoint.ShapeRef().Shape().SingleShape();
            if (shapeData.Pattern().TableOfRef<ITableRefShapeLine>(TableKind.RefShapeLine) == null)
            {
                return;
            }

            var previewOrNextMainShapeLine = NavigateShapeLine(shapeData, selectedShapePoint.RefShapeLine(), navigateBackward);
            // The neighbour found in the pattern is mapped back to the view model whose
            // RefShapeLine equals it.
            var destinationShapePoint = selectedShapePoint.ShapeRef().ShapeLines().FirstOrDefault(sl => Equals(sl.RefShapeLine(), previewOrNextMainShapeLine));
            _selectedShapeLinePointViewModels.Select(new[] { destinationShapePoint });
        }

        private void NavigateShapeLineForward()
        {
            NavigateShapeLine(false);
        }

        private void NavigateShapeLineBackward()
        {
            NavigateShapeLine(true);
        }

        /// <summary>
        /// Selects the mirrored counterpart in the same collection it came from. A sub line is
        /// first replaced by its partner point, and its mirror goes into the shape line selection.
        /// </summary>
        private void NavigateShapeLineMirrored()
        {
            if (_selectedShapeLineViewModels.Count() == 1)
            {
                var selectedShapeLine = _selectedShapeLineViewModels.FirstOrDefault();
                if (selectedShapeLine != null)
                {
                    var currentMirroredShapeLine = _shaping.GetMirroredPartialPatternElement(selectedShapeLine);
                    _selectedShapeLineViewModels.Select(new[] { currentMirroredShapeLine });
                }
            }

            if (_selectedShapeSubLineViewModels.Count() == 1)
            {
                var selectedShapeSubLine = _selectedShapeSubLineViewModels.FirstOrDefault();
                selectedShapeSubLine = selectedShapeSubLine?.PartnerPatternPoint();
                if (selectedShapeSubLine != null)
                {
                    var currentMirroredShapeLine = _shaping.GetMirroredPartialPatternElement(selectedShapeSubLine);
                    _selectedShapeLineViewModels.Select(new[] { currentMirroredShapeLine });
                }
            }

            if (_selectedLineDependentShapeMarkViewModels.Count() == 1)
            {
                var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.FirstOrDefault();
                if (selectedShapeMark != null)
                {
                    var currentMirroredShapeMark = _shaping.GetMirroredPartialPatternElement(selectedShapeMark);
                    _selectedLineDependentShapeMarkViewModels.Select(new[] { currentMirroredShapeMark });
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

        /// <summary>
        /// Cleanup is routed through the Clear extension method, not through PublishClearSelection.
        /// </summary>
        public void Cleanup()
        {
            this.Clear();
        }

        /// <summary>
        /// Empties every selection collection, grading point groups included, and then recomputes
        /// the flags once. The flag set at the start turns the change events raised by each Select
        /// into no-ops.
        /// </summary>
        public void PublishClearSelection()
        {
            _clearInProgress = true;

            _selectedShapeLineViewModels.Select(Enumerable.Empty<ITableItemShapeLineViewModel>());
            _selectedShapeSubLineViewModels.Select(Enumerable.Empty<ITableItemShapeLineViewModel>());
            _selectedShapeLinePointViewModels.Select(Enumerable.Empty<ITableItemShapeLineViewModel>());
            _selectedLineDependentShapeMarkViewModels.Select(Enumerable.Empty<ITableItemShapeMarkViewModel>());
            _selectedFreeShapeMarkViewModels.Select(Enumerable.Empty<ITableItemShapeMarkViewModel>());
            _selectedShapeElementViewModels.Select(Enumerable.Empty<IShapeElementViewModel>());
            _selectedConcreteDimensioningViewModels.Select(Enumerable.Empty<IConcreteDimensioningViewModel>());
            _selectedControlDimensioningViewModels.Select(Enumerable.Empty<ITableItemControlDimensioningViewModel>());
            _selectedKnittingRangePlacementDataViewModels.Select(Enumerable.Empty<IKnittingRangePlacementDataViewModel>());
            _selectedMeasurementViewModels.Select(Enumerable.Empty<ITableItemMeasurementViewModel>());
            _selectedFormulaViewModels.Select(Enumerable.Empty<ITableItemFormulaViewModel>());
            _selectedGradingPointsGroupsViewModels.Select(Enumerable.Empty<ITableItemGradingPointGroupingViewModel>());

            _clearInProgress = false;

            UpdateCanExecuteFunctions();
        }

        /// <summary>
        /// Uses the selected shape line, falling back to the selected sub line. Both copy kinds run
        /// in one transaction: color and area coating first, then points.
        /// </summary>
        private void ApplyAttributesInOtherSizes()
        {
            var selectedShapeLine = _selectedShapeLineViewModels.FirstOrDefault() ?? _selectedShapeSubLineViewModels.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (TransactionUnit.StartTransaction(TransactionId.Copy, useTiming: true))
                {
                    _shaping.CopyShapeLineData(CopyShapeLineDataKind.ColorAndAreaCoating, selectedShapeLine);
                    _shaping.CopyShapeLineData(CopyShapeLineDataKind.Points, selectedShapeLine);
                }
            }
        }

        private void ApplyCurvePropertiesInOtherSizes()
        {
            var selectedShapeLine = _selectedShapeLineViewModels.FirstOrDefault() ?? _selectedShapeSubLineViewModels.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (TransactionUnit.StartTransaction(TransactionId.Copy, useTiming: true))
                {
                    _shaping.CopyShapeLineData(CopyShapeLineDataKind.CurveProperties, selectedShapeLine);
                }
            }
        }

        /// <summary>
        /// The source is the selected line-dependent mark, not a free mark.
        /// </summary>
        private void ApplyShapeMarkFreeInOtherSizes()
        {
            var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.FirstOrDefault();
            if (selectedShapeMark != null)
            {
                using (TransactionUnit.StartTransaction(TransactionId.Copy, useTiming: true))
                {
                    _shaping.CopyShapeMarkData(CopyShapeMarkDataKind.Points, selectedShapeMark);
                }
            }
        }

        /// <summary>
        /// Copies only the points of the selected shape line. Sub lines are not used as a fallback
        /// here.
        /// </summary>
        private void ApplyShapeMarkLineDependedInOtherSizes()
        {
            var selectedShapeLine = _selectedShapeLineViewModels.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (TransactionUnit.StartTransaction(TransactionId.Copy, useTiming: true))
                {
                    _shaping.CopyShapeLineData(CopyShapeLineDataKind.Points, selectedShapeLine);
                }
            }
        }

        /// <summary>
        /// Copies shape line properties only, from the selected line or sub line.
        /// </summary>
        private void CopyShapeMarkLineDependedToMirroredShapeLine()
        {
            var selectedShapeLine = _selectedShapeLineViewModels.FirstOrDefault() ?? _selectedShapeSubLineViewModels.FirstOrDefault();
            if (selectedShapeLine != null)
            {
                using (TransactionUnit.StartTransaction(TransactionId.Copy, useTiming: true))
                {
                    _shaping.CopyShapeLineData(CopyShapeLineDataKind.ShapeLinePropertiesOnly, selectedShapeLine);
                }
            }
        }

        /// <summary>
        /// Despite the attributes name, this copies the points kind of data.
        /// </summary>
        private void CopyShapeLineAttributesToMirroredShapeLine()
        {
            var selectedOutline = _selectedShapeLineViewModels.FirstOrDefault() ?? _selectedShapeSubLineViewModels.FirstOrDefault();

            if (selectedOutline != null)
            {
                using (TransactionUnit.StartTransaction(TransactionId.Copy, useTiming: true))
                {
                    _shaping.CopyShapeLineData(CopyShapeLineDataKind.Points, selectedOutline);
                }
            }
        }

        /// <summary>
        /// Copies color and area coating from the selected line-dependent mark.
        /// </summary>
        private void CopyShapeMarkFreeAttributesToMirroredShapeMark()
        {
            var selectedShapeMark = _selectedLineDependentShapeMarkViewModels.FirstOrDefault();
            if (selectedShapeMark != null)
            {
                using (TransactionUnit.StartTransaction(TransactionId.Copy, useTiming: true))
                {
                    _shaping.CopyShapeMarkData(CopyShapeMarkDataKind.ColorAndAreaCoating, selectedShapeMark);
                }
            }
        }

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
        /// Shares its flag with the apply-attributes command.
        /// </summary>
        private bool ApplyCurvePropertiesInOtherSizesFilter(object arg)
        {
            return _canExecuteApplyAttributes;
        }

        private bool ApplyShapeMarkFreeInOtherSizesFilter(object arg)
        {
            return _canExecuteApplyShapeMarkPoints;
        }

        private bool ApplyShapeMarkLineDependedInOtherSizesFilter(object arg)
        {
            return _canExecuteApplyPoints;
        }

        private bool CopyShapeMarkLineDependedToMirroredShapeLineFilter(object arg)
        {
            return _canExecuteMirrorShapeMarks;
        }

        private bool CopyMirrorShapeMarkFreeAttributesFilter(object arg)
        {
            return _canExecuteCopyAttributesToMirror;
        }

        private bool CopyShapeLineAttributesToMirroredShapeLineFilter(object arg)
        {
            return _canExecuteMirrorShapeLines;
        }
    }
}
