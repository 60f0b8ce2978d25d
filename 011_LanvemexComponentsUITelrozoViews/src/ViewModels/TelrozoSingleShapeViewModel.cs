/*
 * Presents one single shape of a fabric piece as a set of part view models (main lines and their
 * points, shape marks, dimensions, knitting range placements, optional shape elements, grading
 * point groups), together with body, stitch-raster and V-neck geometry. The constructor builds the
 * parts inside a bulk change, then creates the stepping info view models, and only then attaches
 * events. Table, grading and knitting-range events only OR flags into UpdateKindAfterTransaction.
 * When a transaction closes, the flagged groups are rebuilt and offset, size and selection are
 * refreshed. The Selected… collections mirror the global selection service, most parts exist only
 * for the active size, and Cleanup tears everything down.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Business;
    using Components;
    using Data;
    using Data.PatternData.Grading;
    using Data.PatternData.Shape;
    using Data.PatternData.Tables;
    using ExtensionMethods;
    using Extensions;
    using FabricPiece;
    using Helpers;
    using Infrastructure;
    using Infrastructure.Selectable;
    using JetBrains.Annotations;
    using PopupWindows.KnittingRangePlacementEditor;
    using SingleShapeParts;
    using SteppingInfos;
    using Tables;
    using Translation;
    using ViewModelFactory;
    using UI.BaseClasses;
    using Common.Interfaces;
    using Common.DrawingTools;
    using ITelrozoViews.DrawingTools;
    using Lanvemex.Extensions;

    /// <summary>
    /// Implements ISelectable through IsSelected and IActionRibbonCommands through the lazily built
    /// ActionRibbonCommands list. Most properties are stored through the base class Get/Set
    /// helpers. The rest use explicit backing fields with a reference check in the setter.
    /// </summary>
    public class TelrozoSingleShapeViewModel : OptimizedViewModelBase, ISelectable, IActionRibbonCommands
    {
        /// <summary>
        /// Read first by every symmetry CanExecute method; when it is true they return false
        /// without asking the fabric piece business logic.
        /// </summary>
        private readonly bool isCleaned;
        /// <summary>
        /// Resolved once per instance. Its TelrozoSelectionService holds the selection that the
        /// Selected… collections copy, and its SelectedItemsChanged events are hooked in
        /// AttachEvents and unhooked in DetachEvents.
        /// </summary>
        private readonly IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
        /// <summary>
        /// Cache for ActionRibbonCommands. It is filled on first read and set back to null by
        /// Cleanup.
        /// </summary>
        private IReadOnlyCollection<ActionRibbonCommand> actionCommands;
        private BackgroundImageViewModel backgroundImageViewModel;
        private IEnumerable<SingleShapePartViewModel> selectedControlDimensionViewModels;
        private IEnumerable<SingleShapePartViewModel> selectedFreeShapeMarkViewModels;
        private IEnumerable<SingleShapePartViewModel> selectedGradingDimensionViewModels;
        private IEnumerable<SingleShapePartViewModel> selectedGradingPointsGroupsViewModels;
        private IEnumerable<SingleShapePartViewModel> selectedKnittingRangeViewModels;
        private IEnumerable<SingleShapePartViewModel> selectedLineDependentShapeMarkViewModels;
        private IEnumerable<SingleShapePartViewModel> selectedMainLineViewModels;
        /// <summary>
        /// Only this field and selectedSteppingInfoViewModels start as empty sequences. The other
        /// selection fields stay null until a selection handler or sync method assigns them, and
        /// the sync methods skip that when IsSingleShapeForActiveSize is false.
        /// </summary>
        private IEnumerable<SingleShapePartViewModel> selectedOptionalShapeElementViewModels = Enumerable.Empty<SingleShapePartViewModel>();
        private IEnumerable<SingleShapePartViewModel> selectedShapeLinePointViewModels;
        private IEnumerable<SingleShapePartViewModel> selectedSteppingInfoViewModels = Enumerable.Empty<SingleShapePartViewModel>();
        private SteppingInfoKnittingRangePlacementsViewModel steppingInfoKnittingRangePlacementsViewModel;
        private IReadOnlyCollection<ContourGeometry> stitchRasterContours;
        /// <summary>
        /// Changed only through VisualOffsetOfDrawingVisuals, whose setter also moves the stepping
        /// info views whenever the value differs.
        /// </summary>
        private Point visualOffsetOfDrawingVisuals;
        private Point visualOffsetToActiveSize;
        private IReadOnlyCollection<ContourGeometry> vNeckContours;

        /// <summary>
        /// Build order matters. Shape-mark parts come first, then main-line parts (which also
        /// derive body geometry, contours and selection), then the static parts, all between
        /// BeginBulkChange and EndBulkChange. The stepping info view models are created afterwards,
        /// so the UpdateAllSteppingInfoViewModels call made inside the main-line build finds them
        /// null and skips them; the explicit call after their creation fills them. Events are
        /// attached last, so nothing built here sets update flags.
        /// </summary>
        public TelrozoSingleShapeViewModel(TelrozoViewViewModelBase telrozoViewViewModelBase, TelrozoFabricPieceViewModel telrozoFabricPieceViewModel, ISingleShapeViewModel singleShapeViewModel, bool isSingleShapeForActiveSize)
        {
            TelrozoViewViewModelBase = telrozoViewViewModelBase;
            TelrozoFabricPieceViewModel = telrozoFabricPieceViewModel;
            SingleShapeViewModel = singleShapeViewModel;
            IsSingleShapeForActiveSize = isSingleShapeForActiveSize;
            // Resolved from the container for each instance. The shape-element creation and
            // symmetry commands go through its FabricPieceBusiness, and Cleanup sets it to null.
            Shaping = DependencyInjectionFactory.GetInstance<IShaping>();

            BeginBulkChange();
            CreateShapeMarkTableDependantViewModels();
            CreateMainShapeLineDependentViewModels();
            InitStaticSingleShapePartViewModels();
            EndBulkChange();

            SteppingInfoContourItemsViewModel = new SteppingInfoContoursViewModel(this);
            SteppingInfoKnittingRangePlacementsViewModel = new SteppingInfoKnittingRangePlacementsViewModel(this);
            SteppingInfoShapeMarksViewModel = new SteppingInfoShapeMarksViewModel(this);
            SteppingInfoSummaryViewModel = new SteppingInfoSummaryViewModel(this);
            SteppingInfoStartViewModel = new SteppingInfoStartViewModel(this);
            UpdateAllSteppingInfoViewModels();
            AttachEvents();
        }

        public BackgroundImageViewModel BackgroundImageViewModel
        {
            get => backgroundImageViewModel;
            set
            {
                // Reference comparison, not value equality: assigning the same instance raises no
                // notification, while any new instance does, even an equal one. The other
                // field-backed properties in this class follow the same pattern.
                if (ReferenceEquals(backgroundImageViewModel, value))
                {
                    return;
                }

                backgroundImageViewModel = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Outline of MainShapeLineViewModelsOfBody, built by CreateBodyGeometry only for the
        /// active size. The stitch raster contours are intersected with it and single-line V-neck
        /// regions subtract it, so it must be current before those are built.
        /// </summary>
        public StreamGeometry BodyGeometry { get; private set; }

        public IReadOnlyCollection<ControlDimensionViewModel> ControlDimensionViewModels
        {
            // Replaced as a whole by CreateControlDimensionViewModels, never changed in place.
            // Non-active sizes get an empty list.
            get => Get<IReadOnlyCollection<ControlDimensionViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// Set by CalculateOffsetAndSize from SingleShapeHelper. Its Height also feeds the Y part
        /// of VisualOffsetOfDrawingVisuals.
        /// </summary>
        public Size CurrentSize
        {
            get => Get<Size>();
            private set => Set(value);
        }

        /// <summary>
        /// One view model per item of SingleShapeViewModel.FreeTableItemShapeMarkCollection,
        /// rebuilt after a shape mark table change once the transaction closes. Unlike most parts,
        /// it is built for every size.
        /// </summary>
        public IReadOnlyCollection<FreeShapeMarkViewModel> FreeShapeMarkViewModels
        {
            get => Get<IReadOnlyCollection<FreeShapeMarkViewModel>>();
            private set => Set(value);
        }

        public TelrozoFabricPieceViewModel TelrozoFabricPieceViewModel { get; set; }

        public TelrozoViewViewModelBase TelrozoViewViewModelBase { get; set; }

        /// <summary>
        /// Rebuilt by CreateGradingDimensionViewModels. It is empty for sizes other than the active
        /// one.
        /// </summary>
        public IReadOnlyCollection<GradingDimensionViewModel> GradingDimensionViewModels
        {
            get => Get<IReadOnlyCollection<GradingDimensionViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// At most one entry per grading point grouping, and only for groupings that have a grouped
        /// point on this fabric piece; see CreateGradingPointGroupViewModels.
        /// </summary>
        public IReadOnlyCollection<GradingPointsGroupViewModel> GradingPointsGroupViewModels
        {
            get => Get<IReadOnlyCollection<GradingPointsGroupViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// False between BeginBulkChange and EndBulkChange. EndBulkChange throws when it is already
        /// true, so the two calls must come in pairs.
        /// </summary>
        public bool IsBulkChangeFinished
        {
            get => Get<bool>();
            private set => Set(value);
        }

        /// <summary>
        /// Fixed at construction. When false, most Create… methods assign empty lists or null, and
        /// every SyncSelection… method returns at once.
        /// </summary>
        public bool IsSingleShapeForActiveSize { get; }

        /// <summary>
        /// Empty for non-active sizes. It is rebuilt after a knitting range placement collection
        /// change once the surrounding transaction closes.
        /// </summary>
        public IReadOnlyCollection<KnittingRangePlacementViewModel> KnittingRangePlacementViewModels
        {
            get => Get<IReadOnlyCollection<KnittingRangePlacementViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        ///     Liste aller Linien abhängigen Formmarkierungspunkte (Modelinien innen und aussen, EntworfenAngleicheLinie)
        /// </summary>
        public IReadOnlyCollection<LineDependentShapeMarkViewModel> LineDependentShapeMarkViewModels
        {
            get => Get<IReadOnlyCollection<LineDependentShapeMarkViewModel>>();
            set => Set(value);
        }

        /// <summary>
        /// One point view model per entry of MainShapeLineViewModelsOfAllShapeElements, in the same
        /// order. Each one holds a link to the line that follows it, as set in
        /// CreateShapeLinePointViewModels.
        /// </summary>
        public IReadOnlyCollection<MainShapeLinePointViewModel> MainShapeLinePointViewModelsOfAllShapeElements
        {
            get => Get<IReadOnlyCollection<MainShapeLinePointViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// Main lines of every shape element, each element's lines in the left-then-reversed-right
        /// order built by CreateMainShapeLineViewModels.
        /// </summary>
        public IReadOnlyCollection<MainShapeLineViewModel> MainShapeLineViewModelsOfAllShapeElements
        {
            get => Get<IReadOnlyCollection<MainShapeLineViewModel>>();
            set => Set(value);
        }

        /// <summary>
        /// Subset of MainShapeLineViewModelsOfAllShapeElements chosen by SingleShapeHelper. It is
        /// an empty list for non-active sizes and is the input for BodyGeometry and the V-neck
        /// contours.
        /// </summary>
        public IReadOnlyCollection<MainShapeLineViewModel> MainShapeLineViewModelsOfBody
        {
            get => Get<IReadOnlyCollection<MainShapeLineViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// Startup subset chosen by SingleShapeHelper. RemoveSingleShapeStartupMapping_Executed
        /// clears the start flags of exactly these lines.
        /// </summary>
        public IReadOnlyCollection<MainShapeLineViewModel> MainShapeLineViewModelsOfStartup
        {
            get => Get<IReadOnlyCollection<MainShapeLineViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// Rebuilt by CreateOptionalShapeElementViewModels, which disposes the previous entries
        /// instead of calling Cleanup on them.
        /// </summary>
        public IReadOnlyCollection<OptionalShapeElementViewModel> OptionalShapeElementViewModels
        {
            get => Get<IReadOnlyCollection<OptionalShapeElementViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// Created by SingleShapeHelper for the active size only; null otherwise.
        /// </summary>
        public OriginPointSymmetryAxisViewModel OriginPointSymmetryAxisViewModel
        {
            get => Get<OriginPointSymmetryAxisViewModel>();
            set => Set(value);
        }

        /// <summary>
        /// Wraps SingleShapeViewModel.OriginShapeMarkPointViewModel in a FreeShapeMarkViewModel. It
        /// is null when the single shape has no origin mark and is kept apart from
        /// FreeShapeMarkViewModels.
        /// </summary>
        public FreeShapeMarkViewModel OriginShapeMarkViewModel
        {
            get => Get<FreeShapeMarkViewModel>();
            private set => Set(value);
        }

        /// <summary>
        /// Read through to the fabric piece on every access. This class raises no change
        /// notification when that angle changes.
        /// </summary>
        public int RotationAngle => SingleShapeViewModel.FabricPieceViewModel.RotationAngle;

        /// <summary>
        /// Each Selected… collection is replaced by a new sequence rather than changed in place, so
        /// bindings see a reference change. Handlers assign Enumerable.Empty, not null, for an
        /// empty selection.
        /// </summary>
        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedControlDimensionViewModels
        {
            get => selectedControlDimensionViewModels;
            set
            {
                if (ReferenceEquals(selectedControlDimensionViewModels, value))
                {
                    return;
                }

                selectedControlDimensionViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedFreeShapeMarkViewModels
        {
            get => selectedFreeShapeMarkViewModels;
            set
            {
                if (ReferenceEquals(selectedFreeShapeMarkViewModels, value))
                {
                    return;
                }

                selectedFreeShapeMarkViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedGradingDimensionViewModels
        {
            get => selectedGradingDimensionViewModels;
            set
            {
                if (ReferenceEquals(selectedGradingDimensionViewModels, value))
                {
                    return;
                }

                selectedGradingDimensionViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedGradingPointsGroupsViewModels
        {
            get => selectedGradingPointsGroupsViewModels;
            set
            {
                if (ReferenceEquals(selectedGradingPointsGroupsViewModels, value))
                {
                    return;
                }

                selectedGradingPointsGroupsViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedKnittingRangeViewModels
        {
            get => selectedKnittingRangeViewModels;
            set
            {
                if (ReferenceEquals(selectedKnittingRangeViewModels, value))
                {
                    return;
                }

                selectedKnittingRangeViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedLineDependentShapeMarkViewModels
        {
            get => selectedLineDependentShapeMarkViewModels;
            set
            {
                if (ReferenceEquals(selectedLineDependentShapeMarkViewModels, value))
                {
                    return;
                }

                selectedLineDependentShapeMarkViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedMainLineViewModels
        {
            get => selectedMainLineViewModels;
            set
            {
                if (ReferenceEquals(selectedMainLineViewModels, value))
                {
                    return;
                }

                selectedMainLineViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedOptionalShapeElementViewModels
        {
            get => selectedOptionalShapeElementViewModels;
            set
            {
                if (ReferenceEquals(selectedOptionalShapeElementViewModels, value))
                {
                    return;
                }

                selectedOptionalShapeElementViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedShapeLinePointViewModels
        {
            get => selectedShapeLinePointViewModels;
            set
            {
                if (ReferenceEquals(selectedShapeLinePointViewModels, value))
                {
                    return;
                }

                selectedShapeLinePointViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        [NotNull]
        public IEnumerable<SingleShapePartViewModel> SelectedSteppingInfoViewModels
        {
            get => selectedSteppingInfoViewModels;
            set
            {
                if (ReferenceEquals(selectedSteppingInfoViewModels, value))
                {
                    return;
                }

                selectedSteppingInfoViewModels = value;
                OnAutoPropertyChanged();
            }
        }

        public IShaping Shaping { get; set; }

        /// <summary>
        /// Shortcut through SingleShapeViewModel. Its ShapeData can be null, which the background
        /// image, startup brush and image loading methods check before use.
        /// </summary>
        public ISingleShape SingleShape => SingleShapeViewModel.SingleShape;

        public ISingleShapeViewModel SingleShapeViewModel { get; }

        /// <summary>
        /// Raster brush, startup contour brush or null, depending on size and raster visibility;
        /// see CreateStartupContourBackgroundBrush.
        /// </summary>
        public DrawingBrush StartupContourBackgroundBrush
        {
            get => Get<DrawingBrush>();
            private set => Set(value);
        }

        public SteppingInfoContoursViewModel SteppingInfoContourItemsViewModel { get; }

        /// <summary>
        ///     ViewModel für Ansicht der gruppierten Messstrecken an einem Fertigteil zum Aussortieren
        ///     von ausgepeilten Messstrecken wenn auf einem Fertigteil Gradingregel Messtrecken gruppieren gesetzt ist
        /// </summary>
        public SteppingInfoKnittingRangePlacementsViewModel SteppingInfoKnittingRangePlacementsViewModel
        {
            get => steppingInfoKnittingRangePlacementsViewModel;
            set
            {
                if (ReferenceEquals(steppingInfoKnittingRangePlacementsViewModel, value))
                {
                    return;
                }

                steppingInfoKnittingRangePlacementsViewModel = value;
                OnAutoPropertyChanged();
            }
        }

        public SteppingInfoShapeMarksViewModel SteppingInfoShapeMarksViewModel { get; }

        public SteppingInfoTextViewModelBase SteppingInfoStartViewModel { get; set; }

        public SteppingInfoTextViewModelBase SteppingInfoSummaryViewModel { get; set; }

        public IReadOnlyCollection<StitchDensityTransitionViewModel> StitchDensityTransitionViewModels
        {
            get => Get<IReadOnlyCollection<StitchDensityTransitionViewModel>>();
            private set => Set(value);
        }

        /// <summary>
        /// Either one contour for the whole body or one per stitch density band, built by
        /// CreateStitchRasterContoursForBody. It is an empty list for non-active sizes or when the
        /// raster is hidden.
        /// </summary>
        public IReadOnlyCollection<ContourGeometry> StitchRasterContours
        {
            get => stitchRasterContours;
            set
            {
                if (ReferenceEquals(stitchRasterContours, value))
                {
                    return;
                }

                stitchRasterContours = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Bit flags that the table, grading and knitting range handlers accumulate with OR while a
        /// transaction runs. OnTransactionStarted and the end of OnTransactionClosed reset it to
        /// Ignore. Because the setter is public, callers can also set flags that no handler here
        /// raises, such as BackgroundImages or SteppingInfoSummary.
        /// </summary>
        public UpdateKindAfterTransaction UpdateKindAfterTransaction { get; set; }

        public VerticalReferencePointViewModel VerticalReferencePointViewModel
        {
            get => Get<VerticalReferencePointViewModel>();
            set => Set(value);
        }

        /// <summary>
        /// Offset of the single shape's drawing visuals, computed by CalculateOffsetAndSize from
        /// the minimum position, the height and the position relative to the global origin.
        /// </summary>
        public Point VisualOffsetOfDrawingVisuals
        {
            get => visualOffsetOfDrawingVisuals;
            internal set
            {
                if (visualOffsetOfDrawingVisuals == value)
                {
                    return;
                }

                visualOffsetOfDrawingVisuals = value;
                // Stepping info positions are recomputed before the change notification, so
                // listeners see the already moved stepping infos.
                RecalculateSteppingInfosPosition();
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Assigned from outside this class; nothing here reads it.
        /// </summary>
        public Point VisualOffsetToActiveSize
        {
            get => visualOffsetToActiveSize;
            set
            {
                if (visualOffsetToActiveSize == value)
                {
                    return;
                }

                visualOffsetToActiveSize = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Filled by CreateVNeckContoursForBody with one contour per run of adjacent V-neck body
        /// lines.
        /// </summary>
        public IReadOnlyCollection<ContourGeometry> VNeckContours
        {
            get => vNeckContours;
            set
            {
                if (ReferenceEquals(vNeckContours, value))
                {
                    return;
                }

                vNeckContours = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Extremes of the main shape line points, taken after every main-line rebuild.
        /// MinSingleShapePositionInCm comes from CalculateOffsetAndSize instead.
        /// </summary>
        internal Point MaxShapeLinePointPositionInCm { get; set; }

        internal Point MinShapeLinePointPositionInCm { get; private set; }

        internal Point MinSingleShapePositionInCm { get; private set; }

        #region IActionRibbonCommands Member

        /// <summary>
        /// Built on first read and rebuilt whenever the cache is null or empty. ToList runs the
        /// CreateActions iterator once, so later reads return the same command instances.
        /// </summary>
        public IReadOnlyCollection<ActionRibbonCommand> ActionRibbonCommands
        {
            get
            {
                if (actionCommands == null || !actionCommands.Any())
                {
                    actionCommands = CreateActions().ToList();
                }

                return actionCommands;
            }
        }

        #endregion

        #region ISelectable Members

        public bool IsSelected
        {
            get => Get<bool>();
            set => Set(value);
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Marks a rebuild as running. It must be followed by exactly one EndBulkChange.
        /// </summary>
        public void BeginBulkChange()
        {
            IsBulkChangeFinished = false;
        }

        /// <summary>
        /// Tears the instance down in place. Each child view model gets Cleanup, and each list
        /// property is set to null. The selection properties are first set to empty sequences
        /// through their setters, which raises notifications, and then their backing fields are
        /// nulled directly without one. Most lists are dereferenced without a null check, so this
        /// relies on the constructor having built them.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            // Resetting the flags first means a transaction that closes during teardown finds
            // nothing to rebuild.
            UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
            MainShapeLineViewModelsOfAllShapeElements.ForEach(c => c.Cleanup());
            MainShapeLineViewModelsOfAllShapeElements = null;
            MainShapeLinePointViewModelsOfAllShapeElements.ForEach(c => c.Cleanup());
            MainShapeLinePointViewModelsOfAllShapeElements = null;
            ControlDimensionViewModels.ForEach(c => c.Cleanup());
            ControlDimensionViewModels = null;
            GradingDimensionViewModels.ForEach(c => c.Cleanup());
            GradingDimensionViewModels.ForEach(c => c = null);
            GradingDimensionViewModels = null;
            KnittingRangePlacementViewModels.ForEach(c => c.Cleanup());
            KnittingRangePlacementViewModels = null;
            OriginShapeMarkViewModel?.Cleanup();
            FreeShapeMarkViewModels.ForEach(c => c.Cleanup());
            FreeShapeMarkViewModels = null;
            LineDependentShapeMarkViewModels.ForEach(c => c.Cleanup());
            LineDependentShapeMarkViewModels = null;
            MainShapeLineViewModelsOfStartup.ForEach(c => c.Cleanup());
            MainShapeLineViewModelsOfStartup = null;
            SteppingInfoShapeMarksViewModel?.Cleanup();
            SteppingInfoContourItemsViewModel?.Cleanup();
            SteppingInfoKnittingRangePlacementsViewModel?.Cleanup();
            MainShapeLineViewModelsOfBody.ForEach(c => c.Cleanup());
            MainShapeLineViewModelsOfBody = null;
            OptionalShapeElementViewModels.ForEach(c => c.Cleanup());
            OptionalShapeElementViewModels = null;
            GradingPointsGroupViewModels.ForEach(c => c.Cleanup());
            GradingPointsGroupViewModels = null;

            SteppingInfoStartViewModel?.Cleanup();
            SteppingInfoSummaryViewModel?.Cleanup();
            SteppingInfoShapeMarksViewModel?.Cleanup();

            SelectedFreeShapeMarkViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedLineDependentShapeMarkViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedMainLineViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedShapeLinePointViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedGradingDimensionViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedControlDimensionViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedSteppingInfoViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedGradingPointsGroupsViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedKnittingRangeViewModels = Enumerable.Empty<SingleShapePartViewModel>();

            VerticalReferencePointViewModel?.Cleanup();
            Shaping = null;
            actionCommands = null;
            stitchRasterContours = null;
            vNeckContours = null;
            backgroundImageViewModel?.Cleanup();
            backgroundImageViewModel = null;
            steppingInfoKnittingRangePlacementsViewModel?.Cleanup();
            steppingInfoKnittingRangePlacementsViewModel = null;
            selectedControlDimensionViewModels = null;
            selectedFreeShapeMarkViewModels = null;
            selectedGradingDimensionViewModels = null;
            selectedKnittingRangeViewModels = null;
            selectedLineDependentShapeMarkViewModels = null;
            selectedMainLineViewModels = null;
            selectedOptionalShapeElementViewModels = null;
            selectedShapeLinePointViewModels = null;
            selectedGradingPointsGroupsViewModels = null;
            selectedSteppingInfoViewModels = null;
            // Events are detached last. DetachEvents still reads SingleShape and
            // SingleShapeViewModel, which Cleanup leaves set.
            DetachEvents();
        }

        /// <summary>
        /// Picks this single shape's background image from the table of the size currently selected
        /// in the view. Items are scanned in table order. An item is skipped when the image pool
        /// has no image for its key or when its SingleShapeKey belongs to another single shape, and
        /// the first remaining one becomes the view model. Example: items A (image missing), B
        /// (other shape) and C (this shape) give C. With no match, or for a non-active size, the
        /// property becomes null.
        /// </summary>
        public void CreateBackgroundImageViewModel()
        {
            IShapeData shapeData = SingleShape.ShapeData;
            // A null ShapeData leaves the current background image view model unchanged instead of
            // clearing it.
            if (shapeData == null)
            {
                return;
            }

            if (IsSingleShapeForActiveSize)
            {
                IImagePool imagePool = shapeData.ImagePool;
                foreach (ITableItemBackgroundImageViewModel backgroundImageData in TelrozoViewViewModelBase.CurrentSelectedShapeSizeViewModel.TableBackgroundImageViewModel.Items)
                {
                    ImageSource image = imagePool.GetImage(backgroundImageData.ImageKey);
                    if (image == null)
                    {
                        continue;
                    }

                    if (!backgroundImageData.SingleShapeKey.Equals(SingleShapeViewModel.SingleShapeMetaDataViewModel.Key))
                    {
                        continue;
                    }

                    BackgroundImageViewModel = new BackgroundImageViewModel(this, backgroundImageData);
                    return;
                }
            }

            BackgroundImageViewModel = null;
        }

        /// <summary>
        /// Old entries are cleaned up before the list is replaced. Non-active sizes get a new empty
        /// list rather than null.
        /// </summary>
        public void CreateControlDimensionViewModels()
        {
            ControlDimensionViewModels.ForEach(c => c.Cleanup());
            if (!IsSingleShapeForActiveSize)
            {
                ControlDimensionViewModels = Enumerable.Empty<ControlDimensionViewModel>().ToList();
                return;
            }

            ControlDimensionViewModels = SingleShapeHelper.CreateControlDimensionViewModels(this).ToList();
        }

        /// <summary>
        /// Before building, the ConcreteDimensionItemCollectionChanged handler is removed from the
        /// concrete dimensioning collections reached through the dimensioning table. After
        /// building, it is added back over the same walk, so removal and addition stay paired
        /// across repeated rebuilds. A later change in those collections only sets the
        /// GradingDimensions flag, and the rebuild then happens when the transaction closes.
        /// </summary>
        public void CreateGradingDimensionViewModels()
        {
            GradingDimensionViewModels?.ForEach(item => item.Cleanup());
            if (!IsSingleShapeForActiveSize)
            {
                GradingDimensionViewModels = Enumerable.Empty<GradingDimensionViewModel>().ToList();
                return;
            }

            ReadOnlyObservableCollection<ITableItemDimensioningViewModel> dimensioningCollection = SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items;
            dimensioningCollection.SelectMany(dimensioningViewModel => dimensioningViewModel.ConcreteDimensioningCollection)
                .ForEach(concreteDimension => concreteDimension.TableItemDimensioningViewModel.ConcreteDimensioningCollection
                    .RemoveCollectionChanged(ConcreteDimensionItemCollectionChanged));

            GradingDimensionViewModels = SingleShapeHelper.CreateGradingDimensionViewModels(this).ToList();
            dimensioningCollection.SelectMany(dimensioningViewModel => dimensioningViewModel.ConcreteDimensioningCollection)
                .ForEach(concreteDimension => concreteDimension.TableItemDimensioningViewModel.ConcreteDimensioningCollection
                    .AddCollectionChanged(ConcreteDimensionItemCollectionChanged));
        }

        /// <summary>
        /// Builds grading point group view models for every size. For each grouping, only its
        /// grading points belonging to this view's fabric piece are checked. The first grouped one
        /// adds a single view model for the whole grouping and ends that grouping's loop. Example:
        /// a grouping with p1 (other piece, grouped), p2 (this piece, not grouped) and p3 (this
        /// piece, grouped) yields one view model, decided at p3. A grouping whose points on this
        /// piece are all ungrouped yields none.
        /// </summary>
        public void CreateGradingPointGroupViewModels()
        {
            GradingPointsGroupViewModels.ForEach(c => c.Cleanup());
            var result = new List<GradingPointsGroupViewModel>();
            IReadOnlyCollection<ITableItemGradingPointGroupingViewModel> tableItemBackgroundImageViewModels = SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel.Items;
            foreach (ITableItemGradingPointGroupingViewModel tableItemGradingPoint in tableItemBackgroundImageViewModels)
            {
                foreach (ITableItemGradingPointViewModel gradingPoint in tableItemGradingPoint.GradingPointCollection.Where(c => c.FabricPieceViewModel == TelrozoFabricPieceViewModel.TableItemFabricPieceViewModel))
                {
                    if (!gradingPoint.IsGrouped)
                    {
                        continue;
                    }

                    result.Add(new GradingPointsGroupViewModel(this, tableItemGradingPoint));
                    break;
                }
            }

            GradingPointsGroupViewModels = result;
        }

        /// <summary>
        /// Rebuild order: clean the knitting range stepping info and the old placement view models,
        /// build the new list, and copy the global selection onto it. Only then does it look for a
        /// freshly added placement whose editor must open, because that lookup searches the new
        /// list.
        /// </summary>
        public void CreateKnittingRangePlacementViewModels()
        {
            SteppingInfoKnittingRangePlacementsViewModel?.Cleanup();
            KnittingRangePlacementViewModels.ForEach(c => c.Cleanup());
            if (!IsSingleShapeForActiveSize)
            {
                KnittingRangePlacementViewModels = Enumerable.Empty<KnittingRangePlacementViewModel>().ToList();
                return;
            }

            KnittingRangePlacementViewModels = SingleShapeHelper.CreateKnittingRangePlacementViewModels(this).ToList();
            SyncSelectionBetweenGlobalStatusAndKnittingRangePlacements();
            CheckForNewKnittingRangePlacementsCausesUpdate();
        }

        /// <summary>
        /// Old entries are disposed, not cleaned up, and the list is rebuilt for every size. The
        /// null-conditional call covers the case where the list has not been set yet.
        /// </summary>
        public void CreateOptionalShapeElementViewModels()
        {
            OptionalShapeElementViewModels?.ForEach(item => item.Dispose());
            OptionalShapeElementViewModels = SingleShapeHelper.CreateOptionalShapeElementViewModels(this).ToList();
        }

        /// <summary>
        /// Three outcomes. A null ShapeData leaves the brush as it is, and a non-active size clears
        /// it. For the active size, a visible stitch raster gives a blue raster brush anchored at
        /// (0, 0); otherwise it gives a startup contour brush.
        /// </summary>
        public void CreateStartupContourBackgroundBrush()
        {
            if (SingleShape.ShapeData == null)
            {
                return;
            }

            if (IsSingleShapeForActiveSize)
            {
                if (TelrozoViewViewModelBase.IsStitchRasterVisible)
                {
                    // In stitch-unit view the raster uses the fabric piece Key; otherwise it uses
                    // the fabric piece's StitchDensityStartKey.
                    Key16 activeStitchDensityKey = TelrozoViewViewModelBase.IsViewInStitchUnit ? SingleShapeViewModel.FabricPieceViewModel.Key : SingleShapeViewModel.FabricPieceViewModel.StitchDensityStartKey;
                    StartupContourBackgroundBrush = BrushCreationHelper.CreateStitchRasterBrush(this, activeStitchDensityKey, default(Point), Brushes.Blue);
                }
                else
                {
                    StartupContourBackgroundBrush = BrushCreationHelper.CreateStartupContourBrush(this);
                }
            }
            else
            {
                StartupContourBackgroundBrush = null;
            }
        }

        /// <summary>
        ///     Methode zum erzeugen der Stich-Raster Sektionen für das Body
        /// </summary>
        public void CreateStitchRasterContoursForBody()
        {
            // Splits the body into horizontal bands by stitch density. Non-active sizes and a
            // hidden raster give an empty list. Stitch-unit view, or left-half body lines without
            // sub lines, give one contour of the whole BodyGeometry. Otherwise the rasterized
            // points of the left-half body lines are walked in order and closed into a band at
            // each density transition. Each band is intersected with BodyGeometry and painted with
            // the brush in effect before that transition.
            var result = new List<ContourGeometry>();
            if (!IsSingleShapeForActiveSize)
            {
                StitchRasterContours = result;
                return;
            }

            if (!TelrozoViewViewModelBase.IsStitchRasterVisible)
            {
                StitchRasterContours = result;
                return;
            }

            IReadOnlyCollection<MainShapeLineViewModel> bodyMainShapeLineViewModels = MainShapeLineViewModelsOfBody;
            IEnumerable<MainShapeLineViewModel> bodyMainShapeLinesOfLeftHalfViewModels = bodyMainShapeLineViewModels.Where(main => main.IsLocationLeftHalf);
            StreamGeometry stitchRasterGeometry = BodyGeometry;
            // Start anchor for the first brush: X 0 and the inverted Y of the first rasterized
            // point of the first body line. First() throws when the body has no lines or that line
            // has no rasterized points.
            var lastPosition = new Point(0, bodyMainShapeLineViewModels.First().RasterizedInfos.First().Position.Y.Invert());

            DrawingBrush stitchRasterBrush = BrushCreationHelper.CreateStitchRasterBrush(this, SingleShapeViewModel.FabricPieceViewModel.StitchDensityPatternKey, lastPosition);
            if (TelrozoViewViewModelBase.IsViewInStitchUnit)
            {
                result.Add(new ContourGeometry(stitchRasterGeometry, stitchRasterBrush));
                StitchRasterContours = result;
                return;
            }

            // Sub lines of the left-half body lines. Each line's sub lines are sorted by
            // SortIndex, and the lines keep their contour order.
            IEnumerable<ITableItemShapeLineViewModel> linesOfStitchDensityTransitions = bodyMainShapeLinesOfLeftHalfViewModels.SelectMany(c => c.TableItemShapeLineViewModel.SubTableItemShapeLineCollection.OrderBy(sub => sub.SortIndex));
            IEnumerable<SubLineRasterizedInfo> rasterizedInfos = bodyMainShapeLinesOfLeftHalfViewModels.SelectMany(c => c.RasterizedInfos);
            // Widest raster X over all body lines, used only to close the trailing band. Max
            // throws when any body line has no rasterized points.
            double maxRasterWidth = bodyMainShapeLineViewModels.Max(item => item.RasterizedInfos.Max(c => c.Position.X));

            // Each pair holds the key of the sub line where the density changes and the density
            // that starts there. The first sub line always opens a pair; the loop visits it again
            // but adds nothing, because its density equals the current one. Example: sub lines k1
            // to k5 with densities A, A, B, B, A give (k1, A), (k3, B), (k5, A).
            IList<Tuple<Key16, Key16>> stitchRasterContourKeys = new List<Tuple<Key16, Key16>>();

            if (linesOfStitchDensityTransitions.Any())
            {
                Key16 needSubDensityKey = linesOfStitchDensityTransitions.First().StitchDensityKey;
                stitchRasterContourKeys.Add(new Tuple<Key16, Key16>(linesOfStitchDensityTransitions.First().Key, needSubDensityKey));

                foreach (ITableItemShapeLineViewModel subLineViewModel in linesOfStitchDensityTransitions)
                {
                    if (!subLineViewModel.StitchDensityKey.Equals(needSubDensityKey))
                    {
                        stitchRasterContourKeys.Add(new Tuple<Key16, Key16>(subLineViewModel.Key, subLineViewModel.StitchDensityKey));
                        needSubDensityKey = subLineViewModel.StitchDensityKey;
                    }
                }
            }

            if (!stitchRasterContourKeys.Any())
            {
                result.Add(new ContourGeometry(stitchRasterGeometry, stitchRasterBrush));
                StitchRasterContours = result;
                return;
            }

            var currentStitchRasterContourKeyIndex = 0;
            var polyLineOfStitchRasterWidthChange = new List<Point>();
            if (StitchRasterContours == null)
            {
                StitchRasterContours = new List<ContourGeometry>();
            }

            // When a point belongs to the current pair's sub line, the collected points plus this
            // point are closed with two points shifted right by a fixed 700 in X. The shape is
            // intersected with the body and frozen, a brush for the pair's density is anchored at
            // this point's Y, and collection restarts. The index stops at the last pair, so later
            // points of that sub line keep closing bands. Every point is then added to start or
            // extend the next band.
            foreach (SubLineRasterizedInfo rasterizedInfo in rasterizedInfos)
            {
                // Example with pairs (k1, A), (k3, B) and points i1 (k1), i2 (k2), i3 (k3). i1
                // closes a band holding only i1, painted with the initial pattern brush, and the
                // brush becomes A. i2 is collected. i3 closes the band from i1 to i3, painted A;
                // the brush becomes B, and i3 starts the next band.
                if (rasterizedInfo.TableItemShapeLineKey.Equals(stitchRasterContourKeys[currentStitchRasterContourKeyIndex].Item1))
                {
                    polyLineOfStitchRasterWidthChange.Add(rasterizedInfo.Position.InvertY());
                    lastPosition = new Point(0, polyLineOfStitchRasterWidthChange.Last().Y);

                    polyLineOfStitchRasterWidthChange.Add(polyLineOfStitchRasterWidthChange.Last().AdditionX(700));
                    polyLineOfStitchRasterWidthChange.Add(polyLineOfStitchRasterWidthChange.First().AdditionX(700));

                    var lineGeometry = new StreamGeometry();
                    using (StreamGeometryContext sgc = lineGeometry.Open())
                    {
                        sgc.BeginFigure(polyLineOfStitchRasterWidthChange.First(), true, true);
                        sgc.PolyLineTo(polyLineOfStitchRasterWidthChange.ToList(), true, false);
                    }

                    var combinedGeometry = new CombinedGeometry(GeometryCombineMode.Intersect, stitchRasterGeometry, lineGeometry);
                    combinedGeometry.Freeze();
                    result.Add(new ContourGeometry(combinedGeometry, stitchRasterBrush));

                    stitchRasterBrush = BrushCreationHelper.CreateStitchRasterBrush(this, stitchRasterContourKeys[currentStitchRasterContourKeyIndex].Item2, lastPosition);
                    if (currentStitchRasterContourKeyIndex < stitchRasterContourKeys.Count - 1)
                    {
                        currentStitchRasterContourKeyIndex++;
                    }

                    polyLineOfStitchRasterWidthChange = new List<Point>();
                }

                polyLineOfStitchRasterWidthChange.Add(rasterizedInfo.Position.InvertY());
            }

            // Trailing band. Because each loop pass ends by adding a point, this runs whenever any
            // rasterized point exists. The leftover points are framed from X 0 to maxRasterWidth
            // at the Y values of the MinXY and MaxXY points, intersected with the body, and
            // painted with a StitchDensityPatternKey brush anchored at the Y of the first leftover
            // point.
            if (polyLineOfStitchRasterWidthChange.Any())
            {
                double yPosition = polyLineOfStitchRasterWidthChange.MinXY().Y;
                polyLineOfStitchRasterWidthChange.Add(new Point(0, yPosition));
                polyLineOfStitchRasterWidthChange.Add(new Point(maxRasterWidth, yPosition));

                yPosition = polyLineOfStitchRasterWidthChange.MaxXY().Y;
                polyLineOfStitchRasterWidthChange.Add(new Point(maxRasterWidth, yPosition));
                polyLineOfStitchRasterWidthChange.Add(new Point(0, yPosition));

                var lineGeometry = new StreamGeometry();
                using (StreamGeometryContext sgc = lineGeometry.Open())
                {
                    sgc.BeginFigure(polyLineOfStitchRasterWidthChange.First(), true, true);
                    sgc.PolyLineTo(polyLineOfStitchRasterWidthChange.ToList(), true, false);
                }

                var combinedGeometry = new CombinedGeometry(GeometryCombineMode.Intersect, stitchRasterGeometry, lineGeometry);
                combinedGeometry.Freeze();

                lastPosition = new Point(0, polyLineOfStitchRasterWidthChange.First().Y);
                stitchRasterBrush = BrushCreationHelper.CreateStitchRasterBrush(this, SingleShapeViewModel.FabricPieceViewModel.StitchDensityPatternKey, lastPosition);
                result.Add(new ContourGeometry(combinedGeometry, stitchRasterBrush));
            }

            StitchRasterContours = result;
        }

        /// <summary>
        /// Delegates to SingleShapeHelper for every size. Unlike the origin symmetry axis, it is
        /// not gated here on IsSingleShapeForActiveSize.
        /// </summary>
        public void CreateVerticalReferencePointViewModel()
        {
            VerticalReferencePointViewModel = SingleShapeHelper.CreateVerticalReferencePointViewModel(this);
        }

        /// <summary>
        ///     Methode zum erzeugen der vNeek-Sektionen für das Body
        /// </summary>
        public void CreateVNeckContoursForBody()
        {
            // Marks the V-neck areas of the body for the active size. Body lines flagged
            // IsImitatedNeckProcessing are split into runs of neighbours in
            // MainShapeLineViewModelsOfBody. Each run's rasterized points become one closed
            // polygon, with left-half lines taken forward, right-half lines reversed, and Y
            // inverted. A one-line run is widened into an area and the body is cut out of it,
            // while a longer run is used as drawn.
            var result = new List<ContourGeometry>();
            if (!IsSingleShapeForActiveSize)
            {
                VNeckContours = result;
                return;
            }

            var mainShapeLineViewModels = MainShapeLineViewModelsOfBody.ToList();
            IEnumerable<MainShapeLineViewModel> mainLinesOfVNeckViewModels = mainShapeLineViewModels.Where(c => c.TableItemShapeLineViewModel.IsImitatedNeckProcessing);
            if (!mainLinesOfVNeckViewModels.Any())
            {
                VNeckContours = result;
                return;
            }

            DrawingBrush vNeckBackground = BrushCreationHelper.CreateVNeckContourBrush(this);
            var continuousMainLinesList = new List<List<MainShapeLineViewModel>>();
            // lastIndex holds the index the next flagged line needs in order to continue the
            // current run. Starting it at the first flagged line's index keeps the first pass from
            // closing an empty run. Example: flagged lines at indices 2, 3 and 7 give the runs [2,
            // 3] and [7].
            int lastIndex = mainShapeLineViewModels.IndexOf(mainLinesOfVNeckViewModels.First());

            var currentMainLineList = new List<MainShapeLineViewModel>();
            foreach (MainShapeLineViewModel mainLinesOfVNeckViewModel in mainLinesOfVNeckViewModels)
            {
                int currentIndex = mainShapeLineViewModels.IndexOf(mainLinesOfVNeckViewModel);
                if (currentIndex != lastIndex)
                {
                    // Neue Mainlinie gefunden
                    continuousMainLinesList.Add(currentMainLineList);
                    currentMainLineList = new List<MainShapeLineViewModel>();
                }

                currentMainLineList.Add(mainLinesOfVNeckViewModel);
                lastIndex = currentIndex + 1;
            }

            // The last run is added after the loop, so at least one run always exists here.
            continuousMainLinesList.Add(currentMainLineList);

            foreach (List<MainShapeLineViewModel> mainShapeLineViewModelList in continuousMainLinesList)
            {
                var path = mainShapeLineViewModelList.SelectMany(c => c.IsLocationLeftHalf ? c.RasterizedInfos : c.RasterizedInfos.Reverse()).Select(subLineRasterizedInfo => subLineRasterizedInfo.Position.InvertY()).ToList();

                StreamGeometry streamGeometry;
                // A one-line run gets extra corner points so it encloses an area. These are a
                // corner at the X of path.Max() plus a padding at the last point's Y, then the
                // MaxXMinY point, path.Min() shifted left by the padding, and the MinXMaxY point.
                // The padding is 2 only when the path's X extent is below 2, otherwise 0. For
                // example, X from 10.0 to 11.5 gives a padding of 2.
                if (mainShapeLineViewModelList.Count == 1)
                {
                    var yTopOfEndOfLine = 0;
                    if (Math.Abs(path.Min().X - path.Max().X) < 2)
                    {
                        yTopOfEndOfLine = 2;
                    }

                    var cornerPoint = new Point(path.Max().X + yTopOfEndOfLine, path.Last().Y);
                    path.Add(cornerPoint);

                    path.Add(path.MaxXMinY());
                    path.Add(path.Min().SubtractX(yTopOfEndOfLine));
                    path.Add(path.MinXMaxY());
                }

                streamGeometry = new StreamGeometry();
                using (StreamGeometryContext streamGeometryContext = streamGeometry.Open())
                {
                    streamGeometryContext.BeginFigure(path.First(), true, true);
                    streamGeometryContext.PolyLineTo(path.ToList(), true, false);
                }

                // One-line runs keep only the part outside BodyGeometry (Exclude). Multi-line runs
                // are frozen and added as drawn. Both use the same V-neck brush.
                if (mainShapeLineViewModelList.Count == 1)
                {
                    var combinedGeometry = new CombinedGeometry(GeometryCombineMode.Exclude, streamGeometry, BodyGeometry);
                    combinedGeometry.Freeze();
                    result.Add(new ContourGeometry(combinedGeometry, vNeckBackground));
                }
                else
                {
                    streamGeometry.Freeze();
                    result.Add(new ContourGeometry(streamGeometry, vNeckBackground));
                }
            }

            VNeckContours = result;
        }

        /// <summary>
        /// Closes a bulk change. Calling it without a preceding BeginBulkChange, or twice in a row,
        /// throws.
        /// </summary>
        public void EndBulkChange()
        {
            if (IsBulkChangeFinished)
            {
                throw new Exception("EndBulkChange was called before BeginBulkChange");
            }

            IsBulkChangeFinished = true;
        }

        /// <summary>
        /// Asks each stepping info view model to map its data position into UI coordinates. The
        /// null-conditional calls skip any that are not assigned.
        /// </summary>
        public void RecalculateSteppingInfosPosition()
        {
            SteppingInfoSummaryViewModel?.TransformDataToUiPositionRequest();
            SteppingInfoStartViewModel?.TransformDataToUiPositionRequest();
            SteppingInfoContourItemsViewModel?.TransformDataToUiPositionRequest();
            SteppingInfoShapeMarksViewModel?.TransformDataToUiPositionRequest();
            SteppingInfoKnittingRangePlacementsViewModel?.TransformDataToUiPositionRequest();
        }

        /// <summary>
        /// Iterator yielding the ribbon commands in a fixed order: two new shape mark point
        /// commands that share NewShapeMarkPoint_Executed and differ only in the symmetry flag, six
        /// symmetry commands each paired with its CanExecute, the remove-startup-mapping command,
        /// and paste. The shape mark commands can always execute, and remove-startup-mapping gets a
        /// null CanExecute. Being virtual, it can be replaced in derived classes, and
        /// ActionRibbonCommands caches its result.
        /// </summary>
        protected virtual IEnumerable<ActionRibbonCommand> CreateActions()
        {
            var newShapeMarkPointSymmetrical = new ActionRibbonCommand(() =>
            {
                NewShapeMarkPoint_Executed(true);
            }, _ => true, false);
            newShapeMarkPointSymmetrical.InitAsNewSymmetricalShapeMarkPointCommand();
            yield return newShapeMarkPointSymmetrical;

            var newShapeMarkPointAsymmetrical = new ActionRibbonCommand(() =>
            {
                NewShapeMarkPoint_Executed(false);
            }, _ => true, false);
            newShapeMarkPointAsymmetrical.InitAsNewAsymmetricalShapeMarkPointCommand();
            yield return newShapeMarkPointAsymmetrical;

            yield return new ActionRibbonCommand(RemoveSymmetryForAllShapeLinePoints_Executed, RemoveSymmetryForAllShapeLinePoints_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_RemoveSymmetryFromAllGradingPoints"
            };
            yield return new ActionRibbonCommand(RemoveSymmetryForAllMarkPoints_Executed, RemoveSymmetryForAllMarkPoints_CanExecuted, false)
            {
                LabelTranslationKey = "SingleShapeBox_RemoveSymmetryFromAllMarkPoints"
            };

            yield return new ActionRibbonCommand(RestoreSymmetryOfAllShapeLinePointsFromLeftToRight_Executed, RestoreSymmetryOfAllShapeLinePointsFromLeftToRight_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_RestoreSymmetryFromAllGradingPointsLeftToRight"
            };
            yield return new ActionRibbonCommand(RestoreSymmetryOfAllShapeLinePointsFromRightToLeft_Executed, RestoreSymmetryOfAllShapeLinePointsFromRightToLeft_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_RestoreSymmetryFromAllGradingPointsRightToLeft"
            };

            yield return new ActionRibbonCommand(RestoreSymmetryOfAllMarkPointsFromLeftToRight_Executed, RestoreSymmetryOfAllMarkPointsFromLeftToRight_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_RestoreSymmetryFromAllMarkPointsLeftToRight"
            };
            yield return new ActionRibbonCommand(RestoreSymmetryOfAllMarkPointsFromRightToLeft_Executed, RestoreSymmetryOfAllMarkPointsFromRightToLeft_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_RestoreSymmetryFromAllMarkPointsRightToLeft"
            };

            yield return new ActionRibbonCommand(RemoveSingleShapeStartupMapping_Executed, null, false)
            {
                LabelTranslationKey = "SingleShape_RemoveStartupMapping"
            };

            var pasteShapeElement = new ActionRibbonCommand(PasteShapeElement_Executed, PasteShapeElement_CanExecute, false);
            pasteShapeElement.InitAsPasteShapeElementCommand();
            yield return pasteShapeElement;
        }

        /// <summary>
        /// Gets the size and two positions from SingleShapeHelper, stores the minimum position, and
        /// derives the drawing offset. Its X comes from InvertX of the minimum position; its Y is
        /// the height plus the Y relative to the global origin point. Example: a height of 40 and a
        /// relative Y of 10 give a Y offset of 50. Assigning the offset moves the stepping infos
        /// whenever it changes.
        /// </summary>
        internal void CalculateOffsetAndSize()
        {
            CurrentSize = SingleShapeHelper.CalculateSizeOfSingleShape(this, out Point minSingleShapePositionInUi, out Point relativePosToGlobalOriginPoint);

            MinSingleShapePositionInCm = minSingleShapePositionInUi;
            VisualOffsetOfDrawingVisuals = new Point(minSingleShapePositionInUi.InvertX().X, CurrentSize.Height + relativePosToGlobalOriginPoint.Y);
        }

        /// <summary>
        /// Only lines with IsMainLine, across all shape elements, contribute their shape marks. Old
        /// entries are cleaned up first, and non-active sizes get an empty list.
        /// </summary>
        internal void CreateLineDependentShapeMarkViewModels()
        {
            LineDependentShapeMarkViewModels.ForEach(item => item.Cleanup());
            if (!IsSingleShapeForActiveSize)
            {
                LineDependentShapeMarkViewModels = Enumerable.Empty<LineDependentShapeMarkViewModel>().ToList();
                return;
            }

            IEnumerable<ITableItemShapeMarkViewModel> dependentLineTableItemShapeMarkViewModels = SingleShapeViewModel.ShapeElementViewModelCollection.SelectMany(c => c.TableItemShapeLineCollection.Where(tableItem => tableItem.IsMainLine))
                .SelectMany(c => c.TableItemShapeMarkCollection);
            LineDependentShapeMarkViewModels = dependentLineTableItemShapeMarkViewModels.Select(c => new LineDependentShapeMarkViewModel(this, c)).ToList();
        }

        /// <summary>
        /// Does nothing when there are no grading dimensions. Otherwise the DeleteSingleShapeParts
        /// extension removes them all.
        /// </summary>
        internal void DeleteAllDimensions_Executed()
        {
            if (!GradingDimensionViewModels.Any())
            {
                return;
            }

            GradingDimensionViewModels.DeleteSingleShapeParts();
        }

        /// <summary>
        /// Builds the parts that are not part of the main-line rebuild, in this order. The knitting
        /// range step also syncs its selection and may open the placement editor.
        /// </summary>
        internal void InitStaticSingleShapePartViewModels()
        {
            CreateGradingDimensionViewModels();
            CreateControlDimensionViewModels();
            CreateStartupContourBackgroundBrush();
            CreateKnittingRangePlacementViewModels();
            CreateBackgroundImageViewModel();
        }

        /// <summary>
        /// Loads a picture as this single shape's background image. Replacing an existing image
        /// must be confirmed, and cancelling the file dialog ends the command. Inside one
        /// transaction unit, the old image and its table row are removed and the new file is added
        /// to the pool. A row is then added to this shape size's table with the next free key, the
        /// image key, the last mouse-action position and this single shape's key.
        /// BackgroundImageViewModel itself is not assigned here.
        /// </summary>
        internal void LoadBackgroundImageCommand_Executed()
        {
            IShapeData shapeData = SingleShape.ShapeData;
            if (shapeData == null)
            {
                return;
            }

            if (BackgroundImageViewModel != null)
            {
                if (LanvemexMessageBox.Show(TranslationManager.Translation["SingleShapeTypeViewModel_ReplaceBackgroundImage_MessageBox"].ToString() ?? "", "", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    return;
                }
            }

            if (!TelrozoViewViewModelBase.LoadImageFileDialog(out string path))
            {
                return;
            }

            Key16 imageKey = default;
            using (new TransactionUnit(TransactionId.ShapeGraphicImage_LoadAndChange))
            {
                if (BackgroundImageViewModel != null)
                {
                    TelrozoViewViewModelBase.ShapeData.ImagePool.RemoveImage(BackgroundImageViewModel.TableItemBackgroundImageViewModel.ImageKey);
                    TelrozoViewViewModelBase.CurrentSelectedShapeSizeViewModel.TableBackgroundImageViewModel.RemoveItem(BackgroundImageViewModel.TableItemBackgroundImageViewModel);
                }

                // If adding the image fails, this returns inside the transaction unit after any
                // removal above, and the reference image is not made visible.
                if (!shapeData.ImagePool.AddImage(path, out imageKey))
                {
                    return;
                }

                IShapeSizeItemViewModel shapeSizeViewModel = SingleShapeViewModel.ShapeSizeItemViewModel;
                ITableItemRefBackgroundImage backgroundImage = shapeSizeViewModel.TableBackgroundImageViewModel.CreateItem();
                backgroundImage.Key = shapeSizeViewModel.TableBackgroundImageViewModel.DataTable.GetNextFreeMainKey();
                backgroundImage.ImageKey = imageKey;
                backgroundImage.Position = TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionPositionInCm.ToPosition();
                backgroundImage.SingleShapeKey = SingleShapeViewModel.SingleShapeMetaDataViewModel.Key;
                shapeSizeViewModel.TableBackgroundImageViewModel.DataTable.Add(backgroundImage);

                // Flags the grading data as modified after the background image table change.
                shapeData.Grading.SetModified();
            }

            TelrozoViewViewModelBase.IsReferenceImageVisible = true;
        }

        /// <summary>
        /// Creates an asymmetrical element of the given type at the last mouse-action position in
        /// cm, inside its own transaction unit.
        /// </summary>
        internal void NewAsymmetricalShapeElement_Executed(ShapeElementType shapeElementType)
        {
            Point positionInCm = TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionPositionInCm;
            using (new TransactionUnit(TransactionId.ShapeElement_New))
            {
                Shaping.FabricPieceBusiness.CreateAsymmetricalShapeElement(SingleShapeViewModel.FabricPieceViewModel, new Position<double>(positionInCm.X, positionInCm.Y), shapeElementType);
            }
        }

        /// <summary>
        /// Same as the asymmetrical variant, but through CreateSymmetricalShapeElement.
        /// </summary>
        internal void NewSymmetricalShapeElement_Executed(ShapeElementType shapeElementType)
        {
            Point positionInCm = TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionPositionInCm;
            using (new TransactionUnit(TransactionId.ShapeElement_New))
            {
                Shaping.FabricPieceBusiness.CreateSymmetricalShapeElement(SingleShapeViewModel.FabricPieceViewModel, new Position<double>(positionInCm.X, positionInCm.Y), shapeElementType);
            }
        }

        internal void NewVectorizedShapeElement_Executed()
        {
        }

        /// <summary>
        /// Every subscription here has a matching removal in DetachEvents, so any handler added
        /// here must also be removed there. The concrete dimensioning handlers are attached in
        /// CreateGradingDimensionViewModels rather than here.
        /// </summary>
        private void AttachEvents()
        {
            ITableData tables = SingleShape.Tables;
            tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine).TableCollectionChanged += OnShapeLineTableCollectionChanged;
            tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark).TableCollectionChanged += OnShapeMarkTableCollectionChanged;
            SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged += GradingPropertiesDataViewModelOnItemChanged;
            SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.AddCollectionChanged(OnControlDimensionTableCollectionChanged);
            SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.KnittingRangePlacementCollectionChanged += TableKnittingRangeViewModelOnKnittingRangePlacementCollectionChanged;
            ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager.TransactionStarted += OnTransactionStarted;
            transactionManager.TransactionClosed += OnTransactionClosed;
            globalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged += SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged += SelectedTableItemShapeSubLineViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedShapeLinePointViewModels.SelectedItemsChanged += SelectedTableItemShapeLinePointViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItemsChanged += SelectedFreeShapeMarkViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItemsChanged += SelectedLineDependentShapeMarkViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItemsChanged += SelectedShapeElementViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItemsChanged += SelectedItemConcreteDimensioningViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedControlDimensioningViewModels.SelectedItemsChanged += SelectedTableItemControlDimensionViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItemsChanged += SelectedKnittingRangeViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItemsChanged += SelectedGradingPointsGroupsViewModelsOnSelectedItemsChanged;
        }

        /// <summary>
        /// Opens the placement editor for a freshly added placement. A non-empty
        /// LastAddedKnittingRangePlacementPresenterId is compared with the placement data Ids in
        /// this single shape's list. On a match the editor opens and the Id is reset to Guid.Empty.
        /// With no match the Id stays set, so a later call with a rebuilt list can still find it.
        /// </summary>
        private void CheckForNewKnittingRangePlacementsCausesUpdate()
        {
            if (TelrozoViewViewModelBase.LastAddedKnittingRangePlacementPresenterId.Equals(Guid.Empty))
            {
                return;
            }

            KnittingRangePlacementViewModel containingKnittingRangePlacementViewModel = KnittingRangePlacementViewModels.FirstOrDefault(c => c.KnittingRangePlacementDataViewModel.KnittingRangePlacementData.Id.Equals(TelrozoViewViewModelBase.LastAddedKnittingRangePlacementPresenterId));
            if (containingKnittingRangePlacementViewModel != null)
            {
                KnittingRangePlacementEditorController.Show(containingKnittingRangePlacementViewModel);
                TelrozoViewViewModelBase.LastAddedKnittingRangePlacementPresenterId = Guid.Empty;
            }
        }

        /// <summary>
        /// Only sets a flag. The grading dimensions are rebuilt when the transaction closes.
        /// </summary>
        private void ConcreteDimensionItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingDimensions;
        }

        private void CreateBodyGeometry()
        {
            BodyGeometry = GeometryHelpers.CreatePolyLineGeometryOfMainLines(MainShapeLineViewModelsOfBody);
        }

        private void CreateFreeShapeMarkViewModels()
        {
            FreeShapeMarkViewModels.ForEach(item => item.Cleanup());
            FreeShapeMarkViewModels = SingleShapeViewModel.FreeTableItemShapeMarkCollection.Select(vm => new FreeShapeMarkViewModel(this, vm)).ToList();
        }

        /// <summary>
        /// Rebuilds everything derived from the main lines, in dependency order: line view models,
        /// their point view models, the startup and body subsets, then BodyGeometry before the
        /// stitch raster and V-neck contours that use it. The remaining parts follow, then the
        /// stepping info refresh, the point extremes and the selection syncs, all of which need the
        /// new lists in place.
        /// </summary>
        private void CreateMainShapeLineDependentViewModels()
        {
            CreateMainShapeLineViewModels();
            CreateShapeLinePointViewModels();

            MainShapeLineViewModelsOfStartup = IsSingleShapeForActiveSize ? SingleShapeHelper.GetStartupMainLineViewModels(MainShapeLineViewModelsOfAllShapeElements).ToList() : Enumerable.Empty<MainShapeLineViewModel>().ToList();
            MainShapeLineViewModelsOfBody = IsSingleShapeForActiveSize ? SingleShapeHelper.GetBodyMainLineViewModels(MainShapeLineViewModelsOfAllShapeElements).ToList() : Enumerable.Empty<MainShapeLineViewModel>().ToList();

            if (IsSingleShapeForActiveSize)
            {
                CreateBodyGeometry();
                CreateStitchRasterContoursForBody();
            }

            CreateStartupContourBackgroundBrush();
            CreateVNeckContoursForBody();
            CreateOptionalShapeElementViewModels();
            CreateGradingPointGroupViewModels();
            StitchDensityTransitionViewModels = IsSingleShapeForActiveSize ? SingleShapeHelper.CreateStitchDensityTransitionViewModels(this).ToList() : Enumerable.Empty<StitchDensityTransitionViewModel>().ToList();
            CreateVerticalReferencePointViewModel();
            OriginPointSymmetryAxisViewModel = IsSingleShapeForActiveSize ? SingleShapeHelper.CreateOriginSymmetryAxisViewModel(this) : null;

            UpdateAllSteppingInfoViewModels();

            MinShapeLinePointPositionInCm = SingleShapeHelper.GetLeftTopmostPositionOfMainShapeLinePoint(MainShapeLinePointViewModelsOfAllShapeElements);
            MaxShapeLinePointPositionInCm = SingleShapeHelper.GetRightLowestPositionOfMainShapeLinePoint(MainShapeLinePointViewModelsOfAllShapeElements);

            SyncSelectionBetweenGlobalStatusAndShapeLines();
            SyncSelectionBetweenGlobalStatusAndShapeLinePoints();
            SyncSelectionBetweenGlobalStatusAndShapeMarkPointOfLines();
            SyncSelectionBetweenGlobalStatusAndOptionalShapeElements();
            SyncSelectionBetweenGlobalStatusAndGradingPointsGroups();
        }

        /// <summary>
        /// Rebuilds the main line list for each shape element, cleaning up the previous view models
        /// first. Main lines whose LineLocationForMainLine is neither LeftHalf nor RightHalf are
        /// left out. Example: left lines with SortIndex 1, 2, 3 and right lines with 1, 2 give L1,
        /// L2, L3, R2, R1.
        /// </summary>
        private void CreateMainShapeLineViewModels()
        {
            MainShapeLineViewModelsOfAllShapeElements.ForEach(c => c.Cleanup());
            var result = new List<MainShapeLineViewModel>();

            foreach (IShapeElementViewModel elementViewModel in SingleShapeViewModel.ShapeElementViewModelCollection)
            {
                var mainShapeLineTableItemViewModels = elementViewModel.TableItemShapeLineCollection.Where(c => c.IsMainLine).ToList();
                // Left half lines go in sort order, followed by the right half lines in reverse
                // sort order, so the lines of each element follow the contour in one direction.
                IOrderedEnumerable<ITableItemShapeLineViewModel> originShapeLineTableItemViewModels = mainShapeLineTableItemViewModels.Where(item => item.LineLocationForMainLine == LineLocation.LeftHalf).OrderBy(c => c.SortIndex);
                IEnumerable<ITableItemShapeLineViewModel> reverseShapeLineTableItemViewModels = mainShapeLineTableItemViewModels.Where(item => item.LineLocationForMainLine == LineLocation.RightHalf).OrderBy(c => c.SortIndex).Reverse();

                List<MainShapeLineViewModel> singleMainShapeLines = originShapeLineTableItemViewModels.Concat(reverseShapeLineTableItemViewModels).ToList().Select(tableItem => new MainShapeLineViewModel(this, tableItem))
                    .ToList();

                result.AddRange(singleMainShapeLines);
            }

            MainShapeLineViewModelsOfAllShapeElements = result;
        }

        /// <summary>
        /// Creates one point view model per main line and links each to a following line. Left-half
        /// points take the next list entry and right-half points the previous one; an index outside
        /// the list falls back to the first entry. With L1, L2, L3, R2, R1 at indices 0 to 4, L3
        /// links to R2, R2 to L3 and R1 to R2. Indexes run over the whole list, so a point at an
        /// element boundary can link into the neighbouring element.
        /// </summary>
        private void CreateShapeLinePointViewModels()
        {
            MainShapeLinePointViewModelsOfAllShapeElements.ForEach(c => c.Cleanup());
            List<MainShapeLinePointViewModel> result = MainShapeLineViewModelsOfAllShapeElements.Select(mainShapeLineViewModel => new MainShapeLinePointViewModel(this, mainShapeLineViewModel)).ToList();

            foreach (MainShapeLinePointViewModel currentMainShapeLinePointViewModel in result)
            {
                int currentIndex = result.IndexOf(currentMainShapeLinePointViewModel);
                int nextIndex = currentMainShapeLinePointViewModel.IsLocationLeftHalf ? currentIndex + 1 : currentIndex - 1;
                MainShapeLinePointViewModel nextMainShapeLinePointViewModel = result.ElementAtOrDefault(nextIndex);
                if (nextMainShapeLinePointViewModel != null)
                {
                    currentMainShapeLinePointViewModel.NextMainShapeLineViewModel = nextMainShapeLinePointViewModel.MainShapeLineViewModel;
                }
                else
                {
                    currentMainShapeLinePointViewModel.NextMainShapeLineViewModel = result.FirstOrDefault()?.MainShapeLineViewModel;
                }
            }

            MainShapeLinePointViewModelsOfAllShapeElements = result;
        }

        /// <summary>
        /// Rebuilds the shape-mark parts (free marks, origin mark and line-dependent marks), then
        /// re-applies the global selection to the two mark lists.
        /// </summary>
        private void CreateShapeMarkTableDependantViewModels()
        {
            CreateFreeShapeMarkViewModels();
            InitOriginShapeMarkViewModel();
            CreateLineDependentShapeMarkViewModels();

            SyncSelectionBetweenGlobalStatusAndFreeShapeMarkPoints();
            SyncSelectionBetweenGlobalStatusAndShapeMarkPointOfLines();
        }

        /// <summary>
        /// Mirror of AttachEvents. It also removes the concrete dimensioning handlers added by
        /// CreateGradingDimensionViewModels and any EventAggregator subscriptions of this instance.
        /// </summary>
        private void DetachEvents()
        {
            EventAggregator.Unsubscribe(this);

            SingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine).TableCollectionChanged -= OnShapeLineTableCollectionChanged;
            SingleShape.Tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark).TableCollectionChanged -= OnShapeMarkTableCollectionChanged;
            SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.RemoveCollectionChanged(OnControlDimensionTableCollectionChanged);
            SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.SelectMany(dimensioningViewModel => dimensioningViewModel.ConcreteDimensioningCollection)
                .ForEach(concreteDimension => concreteDimension.TableItemDimensioningViewModel.ConcreteDimensioningCollection.RemoveCollectionChanged(ConcreteDimensionItemCollectionChanged));
            SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged -= GradingPropertiesDataViewModelOnItemChanged;
            SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.KnittingRangePlacementCollectionChanged -= TableKnittingRangeViewModelOnKnittingRangePlacementCollectionChanged;
            ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager.TransactionStarted -= OnTransactionStarted;
            transactionManager.TransactionClosed -= OnTransactionClosed;
            globalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged -= SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged -= SelectedTableItemShapeSubLineViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedShapeLinePointViewModels.SelectedItemsChanged -= SelectedTableItemShapeLinePointViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItemsChanged -= SelectedFreeShapeMarkViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItemsChanged -= SelectedLineDependentShapeMarkViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItemsChanged -= SelectedShapeElementViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItemsChanged -= SelectedItemConcreteDimensioningViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedControlDimensioningViewModels.SelectedItemsChanged -= SelectedTableItemControlDimensionViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItemsChanged -= SelectedKnittingRangeViewModelsOnSelectedItemsChanged;
            globalStatus.TelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItemsChanged -= SelectedGradingPointsGroupsViewModelsOnSelectedItemsChanged;
        }

        /// <summary>
        /// Only the GroupingKnittingRanges and KnittingRangeLength properties matter here. Either
        /// one flags both grading and control dimensions for a rebuild when the transaction closes.
        /// </summary>
        private void GradingPropertiesDataViewModelOnItemChanged(object sender, EventArgs<GradingPropertiesDataProperties> e)
        {
            GradingPropertiesDataProperties property = e.Argument;
            if (property != GradingPropertiesDataProperties.GroupingKnittingRanges && property != GradingPropertiesDataProperties.KnittingRangeLength)
            {
                return;
            }

            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingDimensions | UpdateKindAfterTransaction.ControlDimensions;
        }

        /// <summary>
        /// Cleans up the previous origin mark view model before replacing it. A missing origin mark
        /// leaves the property null.
        /// </summary>
        private void InitOriginShapeMarkViewModel()
        {
            OriginShapeMarkViewModel?.Cleanup();
            ITableItemShapeMarkViewModel originShapeMarkPoint = SingleShapeViewModel.OriginShapeMarkPointViewModel;
            if (originShapeMarkPoint == null)
            {
                OriginShapeMarkViewModel = null;
                return;
            }

            OriginShapeMarkViewModel = new FreeShapeMarkViewModel(this, originShapeMarkPoint);
        }

        /// <summary>
        /// Switches the active drawing tool; if the returned tool is not a
        /// NewShapeMarkPointDrawingTool, nothing happens. The symmetry flag is set on the tool
        /// before NewShapeMarkPointAction starts.
        /// </summary>
        private void NewShapeMarkPoint_Executed(bool isSymmetrical)
        {
            if (!(TelrozoViewViewModelBase.DrawingToolsController.SetDrawingTool(TelrozoDrawingToolKind.ShapeMarkPoint) is NewShapeMarkPointDrawingTool drawingTool))
            {
                return;
            }

            drawingTool.IsSymmetrical = isSymmetrical;
            drawingTool.NewShapeMarkPointAction(this);
        }

        /// <summary>
        /// This handler and the two below only OR a flag, so many row changes within one
        /// transaction lead to a single rebuild when it closes.
        /// </summary>
        private void OnControlDimensionTableCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ControlDimensions;
        }

        private void OnShapeLineTableCollectionChanged(object sender, EventArgs<Enum, ITableItemRefBase> eventArgs)
        {
            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
        }

        private void OnShapeMarkTableCollectionChanged(object sender, EventArgs<Enum, ITableItemRefBase> e)
        {
            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeMarks;
        }

        /// <summary>
        /// Runs the rebuilds for the flags collected during the transaction, in this order: shape
        /// elements or shape lines each trigger the full main-line rebuild, then shape marks,
        /// grading point groups, grading and control dimensions, knitting range placements with
        /// their stepping info, the stepping info summary and the background image. If any flag was
        /// set, size, offsets, selections and drawing targets are refreshed afterwards, and the
        /// flags are cleared.
        /// </summary>
        private void OnTransactionClosed(object sender, EventArgs<TransactionId> eventArgs)
        {
            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.ShapeElements))
            {
                CreateMainShapeLineDependentViewModels();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.ShapeLines))
            {
                CreateMainShapeLineDependentViewModels();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.ShapeMarks))
            {
                CreateShapeMarkTableDependantViewModels();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.GradingPointsGroups))
            {
                CreateGradingPointGroupViewModels();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.GradingDimensions))
            {
                CreateGradingDimensionViewModels();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.ControlDimensions))
            {
                CreateControlDimensionViewModels();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.KnittingRangePlacement))
            {
                CreateKnittingRangePlacementViewModels();
                SteppingInfoKnittingRangePlacementsViewModel.Refresh();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.SteppingInfoSummary))
            {
                SteppingInfoSummaryViewModel?.Refresh();
            }

            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.BackgroundImages))
            {
                CreateBackgroundImageViewModel();
            }

            if (UpdateKindAfterTransaction != UpdateKindAfterTransaction.Ignore)
            {
                CalculateOffsetAndSize();
                TelrozoFabricPieceViewModel?.CalculateOffsetsAndSizes();
                RefreshSelections();
                TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingTool.RefreshDrawingTargets();
            }

            UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
        }

        /// <summary>
        /// Clears flags set outside a transaction, so only changes made inside this transaction
        /// drive the rebuild when it closes.
        /// </summary>
        private void OnTransactionStarted(object sender, EventArgs<TransactionId> eventArgs)
        {
            UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
        }

        /// <summary>
        /// Enabled when the clipboard holds data in the format named after
        /// ClipboardDataShapeElement's full type name.
        /// </summary>
        private bool PasteShapeElement_CanExecute(object obj)
        {
            var ido = Clipboard.GetDataObject();
            string formatName = typeof(ClipboardDataShapeElement).FullName;
            return ido != null && ido.GetDataPresent(formatName);
        }

        /// <summary>
        /// Pastes a copied shape element into this view model's fabric piece. Clipboard read errors
        /// are swallowed and end the command like missing data. The source is looked up among the
        /// optional shape elements of the active-size single shapes of the fabric piece whose key
        /// the clipboard names. The first element with the copied key is duplicated at the mouse
        /// position relative to the active single shape's origin, inside one transaction unit, and
        /// the method returns.
        /// </summary>
        private void PasteShapeElement_Executed()
        {
            ClipboardDataShapeElement clipboardDataShapeElement = null;
            var ido = Clipboard.GetDataObject();
            string formatName = typeof(ClipboardDataShapeElement).FullName;
            if (ido != null && ido.GetDataPresent(formatName))
            {
                try
                {
                    clipboardDataShapeElement = ido.GetData(formatName) as ClipboardDataShapeElement;
                }
                catch
                {
                }

                if (clipboardDataShapeElement == null)
                {
                    return;
                }

                IEnumerable<OptionalShapeElementViewModel> shapeElementViewModels =
                    TelrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.TableItemFabricPieceViewModel.Key.Equals(clipboardDataShapeElement.FabricPieceKey)).SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize))
                        .ToList().SelectMany(c => c.OptionalShapeElementViewModels).ToList();

                foreach (OptionalShapeElementViewModel shapeElementViewModel in shapeElementViewModels)
                {
                    if (!shapeElementViewModel.ShapeElementViewModel.Key.Equals(clipboardDataShapeElement.ShapeElementKey))
                    {
                        continue;
                    }

                    using (new TransactionUnit(TransactionId.ShapeElement_Rebuild))
                    {
                        if (TelrozoFabricPieceViewModel != null)
                        {
                            TelrozoViewViewModelBase.Shaping.FabricPieceBusiness.DuplicateShapeElement(shapeElementViewModel.ShapeElementViewModel, TelrozoViewViewModelBase.MousePositionRelatedToActivSingleShapeOriginPoint.ToPosition(),
                                TelrozoFabricPieceViewModel.TableItemFabricPieceViewModel);
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Clears IsStartForMainLine and IsStartGeometry on every startup line in one transaction.
        /// It then runs the main-line rebuild directly, after the transaction unit has been
        /// disposed.
        /// </summary>
        private void RemoveSingleShapeStartupMapping_Executed()
        {
            using (new TransactionUnit(TransactionId.ShapeLine_Change))
            {
                foreach (MainShapeLineViewModel mainShapeLineViewModel in MainShapeLineViewModelsOfStartup)
                {
                    ITableItemShapeLineViewModel tableItemViewModel = mainShapeLineViewModel.TableItemShapeLineViewModel;
                    tableItemViewModel.IsStartForMainLine = false;
                    tableItemViewModel.IsStartGeometry = false;
                }
            }

            CreateMainShapeLineDependentViewModels();
        }

        /// <summary>
        /// Enabled when any free shape mark that is not flagged IsOriginPointAllSizes is mirrored
        /// on the vertical origin axis. Example: M1 (origin for all sizes, mirrored) and M2 (not
        /// mirrored) give false; once M2 is mirrored, the result is true.
        /// </summary>
        private bool RemoveSymmetryForAllMarkPoints_CanExecuted(object obj)
        {
            if (isCleaned)
            {
                return false;
            }

            return FreeShapeMarkViewModels.Where(gradingPoint => !gradingPoint.TableItemShapeMarkViewModel.IsOriginPointAllSizes).ToList().Any(gradingPoint => gradingPoint.IsMirroredOnVerticalOriginAxis);
        }

        private void RemoveSymmetryForAllMarkPoints_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_SingleShape_RemoveSymmetryFromAllShapeMarkPoints))
            {
                // The mark-point command passes true to ResetGradingPointsSymmetry; the
                // shape-line-point command below passes false.
                Shaping.FabricPieceBusiness.ResetGradingPointsSymmetry(SingleShapeViewModel.FabricPieceViewModel, true);
            }
        }

        private bool RemoveSymmetryForAllShapeLinePoints_CanExecute(object obj)
        {
            if (isCleaned)
            {
                return false;
            }

            // Same test over the fabric piece's grading points, skipping origin points.
            return SingleShapeViewModel.FabricPieceViewModel.GetGradingPoints().Where(c => !c.IsOrigin).ToList().Any(c => c.IsMirroredOnVerticalOriginAxis);
        }

        private void RemoveSymmetryForAllShapeLinePoints_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_SingleShape_RemoveSymmetryFromAllShapeLinePoints))
            {
                Shaping.FabricPieceBusiness.ResetGradingPointsSymmetry(SingleShapeViewModel.FabricPieceViewModel, false);
            }
        }

        private bool RestoreSymmetryOfAllMarkPointsFromLeftToRight_CanExecute(object obj)
        {
            if (isCleaned)
            {
                return false;
            }

            // Across the four restore commands, the LeftToRight variants pass true as the first
            // flag to CanSetGradingpointSymmetry, and the shape line point variants pass true as
            // the second.
            return Shaping.FabricPieceBusiness.CanSetGradingpointSymmetry(SingleShapeViewModel.FabricPieceViewModel, true, false);
        }

        private void RestoreSymmetryOfAllMarkPointsFromLeftToRight_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_SingleShape_RestoreSymmetryOfAllShapeMarkPoints))
            {
                // SetMarkPointsSymmetry gets the same first flag as the matching CanExecute.
                Shaping.FabricPieceBusiness.SetMarkPointsSymmetry(SingleShapeViewModel.FabricPieceViewModel, true);
            }
        }

        private bool RestoreSymmetryOfAllMarkPointsFromRightToLeft_CanExecute(object obj)
        {
            if (isCleaned)
            {
                return false;
            }

            return Shaping.FabricPieceBusiness.CanSetGradingpointSymmetry(SingleShapeViewModel.FabricPieceViewModel, false, false);
        }

        private void RestoreSymmetryOfAllMarkPointsFromRightToLeft_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_SingleShape_RestoreSymmetryOfAllShapeMarkPoints))
            {
                Shaping.FabricPieceBusiness.SetMarkPointsSymmetry(SingleShapeViewModel.FabricPieceViewModel, false);
            }
        }

        private bool RestoreSymmetryOfAllShapeLinePointsFromLeftToRight_CanExecute(object obj)
        {
            if (isCleaned)
            {
                return false;
            }

            return Shaping.FabricPieceBusiness.CanSetGradingpointSymmetry(SingleShapeViewModel.FabricPieceViewModel, true, true);
        }

        private void RestoreSymmetryOfAllShapeLinePointsFromLeftToRight_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_SingleShape_RestoreSymmetryOfAllShapeLinePoints))
            {
                Shaping.FabricPieceBusiness.SetShapePointsSymmetry(SingleShapeViewModel.FabricPieceViewModel, true);
            }
        }

        private bool RestoreSymmetryOfAllShapeLinePointsFromRightToLeft_CanExecute(object obj)
        {
            if (isCleaned)
            {
                return false;
            }

            return Shaping.FabricPieceBusiness.CanSetGradingpointSymmetry(SingleShapeViewModel.FabricPieceViewModel, false, true);
        }

        private void RestoreSymmetryOfAllShapeLinePointsFromRightToLeft_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_SingleShape_RestoreSymmetryOfAllShapeLinePoints))
            {
                Shaping.FabricPieceBusiness.SetShapePointsSymmetry(SingleShapeViewModel.FabricPieceViewModel, false);
            }
        }

        /// <summary>
        /// Marks knitting range placements for a rebuild when the transaction closes.
        /// </summary>
        private void TableKnittingRangeViewModelOnKnittingRangePlacementCollectionChanged(object sender, EventArgs eventArgs)
        {
            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.KnittingRangePlacement;
        }

        /// <summary>
        /// Called at the end of each main-line rebuild and once by the constructor. The
        /// null-conditional calls matter for the first of these, which runs before the stepping
        /// info view models exist.
        /// </summary>
        private void UpdateAllSteppingInfoViewModels()
        {
            SteppingInfoContourItemsViewModel?.RefreshAll();
            SteppingInfoKnittingRangePlacementsViewModel?.Refresh();
            SteppingInfoStartViewModel?.Refresh();
            SteppingInfoSummaryViewModel?.Refresh();
        }

        /// <summary>
        /// The selection handlers share one pattern. The event argument is used directly when it is
        /// already an array, otherwise it is copied into one. An empty selection becomes
        /// Enumerable.Empty; otherwise the local view models whose table item is in the selection
        /// go into a new list. Globally selected items without a view model here are left out.
        /// </summary>
        private void SelectedTableItemControlDimensionViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemControlDimensioningViewModel>> eventArgs)
        {
            ITableItemControlDimensioningViewModel[] tableItemControlDimensioningViewModels = eventArgs.Argument as ITableItemControlDimensioningViewModel[] ?? eventArgs.Argument.ToArray();
            if (!tableItemControlDimensioningViewModels.Any())
            {
                SelectedControlDimensionViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            var selectedDimensions = ControlDimensionViewModels.Where(vm => tableItemControlDimensioningViewModels.Contains(vm.TableItemControlDimensioningViewModel)).ToList();
            SelectedControlDimensionViewModels = selectedDimensions;
        }

        private void SelectedItemConcreteDimensioningViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<IConcreteDimensioningViewModel>> eventArgs)
        {
            IConcreteDimensioningViewModel[] viewModels = eventArgs.Argument as IConcreteDimensioningViewModel[] ?? eventArgs.Argument.ToArray();
            if (!viewModels.Any())
            {
                SelectedGradingDimensionViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            var selectedDimensions = GradingDimensionViewModels.Where(vm => viewModels.Contains(vm.ConcreteDimensioningViewModel)).ToList();
            SelectedGradingDimensionViewModels = selectedDimensions;
        }

        /// <summary>
        /// A change to either the main line or the sub line selection re-reads the other list from
        /// the service, so the main-line selection reflects both.
        /// </summary>
        private void SelectedTableItemShapeLineViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
        {
            List<ITableItemShapeLineViewModel> gsMainAndSubSelectedTableItemShapeLineViewModels = eventArgs.Argument.ToList();
            gsMainAndSubSelectedTableItemShapeLineViewModels.AddRange(globalStatus.TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItems.ToList());
            SyncMainLinesSelectionWithGlobalStatus(gsMainAndSubSelectedTableItemShapeLineViewModels);
        }

        private void SelectedTableItemShapeSubLineViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
        {
            List<ITableItemShapeLineViewModel> gsMainAndSubSelectedTableItemShapeLineViewModels = eventArgs.Argument.ToList();
            gsMainAndSubSelectedTableItemShapeLineViewModels.AddRange(globalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItems.ToList());
            SyncMainLinesSelectionWithGlobalStatus(gsMainAndSubSelectedTableItemShapeLineViewModels);
        }

        /// <summary>
        /// Main lines are taken directly, and each selected sub line contributes its main line
        /// through GetMainLine, with duplicates removed by GroupBy and the Contains check. Example:
        /// main line M1 plus sub lines S1 of M1 and S2, S3 of M2 select M1 and M2. The main line
        /// view models whose table item is in that set become SelectedMainLineViewModels.
        /// </summary>
        private void SyncMainLinesSelectionWithGlobalStatus(IList<ITableItemShapeLineViewModel> gsMainAndSubSelectedTableItemShapeLineViewModels)
        {
            var mainLinesToSelect = gsMainAndSubSelectedTableItemShapeLineViewModels.Where(c => c.IsMainLine).ToList();
            foreach (ITableItemShapeLineViewModel mainLine in gsMainAndSubSelectedTableItemShapeLineViewModels.Where(c => !c.IsMainLine).Select(c => c.GetMainLine()).GroupBy(item => item, item => item).Select(group => group.Key).ToList())
            {
                if (!mainLinesToSelect.Contains(mainLine))
                {
                    mainLinesToSelect.Add(mainLine);
                }
            }

            if (!mainLinesToSelect.Any())
            {
                SelectedMainLineViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            List<MainShapeLineViewModel> selectedLines = MainShapeLineViewModelsOfAllShapeElements.Where(vm => mainLinesToSelect.Contains(vm.TableItemShapeLineViewModel)).ToList();
            SelectedMainLineViewModels = selectedLines;
        }

        private void SelectedTableItemShapeLinePointViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
        {
            ITableItemShapeLineViewModel[] itemShapeLineViewModels = eventArgs.Argument as ITableItemShapeLineViewModel[] ?? eventArgs.Argument.ToArray();
            if (!itemShapeLineViewModels.Any())
            {
                SelectedShapeLinePointViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            List<MainShapeLinePointViewModel> selectedLines = MainShapeLinePointViewModelsOfAllShapeElements.Where(vm => itemShapeLineViewModels.Contains(vm.TableItemShapeLineViewModel)).ToList();
            SelectedShapeLinePointViewModels = selectedLines;
        }

        private void SelectedFreeShapeMarkViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeMarkViewModel>> eventArgs)
        {
            ITableItemShapeMarkViewModel[] viewModels = eventArgs.Argument as ITableItemShapeMarkViewModel[] ?? eventArgs.Argument.ToArray();
            if (!viewModels.Any())
            {
                SelectedFreeShapeMarkViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            List<FreeShapeMarkViewModel> selectedLines = FreeShapeMarkViewModels.Where(vm => viewModels.Contains(vm.TableItemShapeMarkViewModel)).ToList();
            SelectedFreeShapeMarkViewModels = selectedLines;
        }

        private void SelectedLineDependentShapeMarkViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeMarkViewModel>> eventArgs)
        {
            ITableItemShapeMarkViewModel[] viewModels = eventArgs.Argument as ITableItemShapeMarkViewModel[] ?? eventArgs.Argument.ToArray();
            if (!viewModels.Any())
            {
                SelectedLineDependentShapeMarkViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            List<LineDependentShapeMarkViewModel> selectedLines = LineDependentShapeMarkViewModels.Where(vm => viewModels.Contains(vm.TableItemShapeMarkViewModel)).ToList();
            SelectedLineDependentShapeMarkViewModels = selectedLines;
        }

        /// <summary>
        /// Also called by SyncSelectionBetweenGlobalStatusAndOptionalShapeElements with the
        /// service's current selection and a null sender.
        /// </summary>
        private void SelectedShapeElementViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<IShapeElementViewModel>> eventArgs)
        {
            IShapeElementViewModel[] viewModels = eventArgs.Argument as IShapeElementViewModel[] ?? eventArgs.Argument.ToArray();
            if (!viewModels.Any())
            {
                SelectedOptionalShapeElementViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            List<OptionalShapeElementViewModel> selectedLines = OptionalShapeElementViewModels.Where(optionalShapeElementViewModel => viewModels.Contains(optionalShapeElementViewModel.ShapeElementViewModel)).ToList();
            SelectedOptionalShapeElementViewModels = selectedLines;
        }

        private void SelectedGradingPointsGroupsViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemGradingPointGroupingViewModel>> eventArgs)
        {
            ITableItemGradingPointGroupingViewModel[] viewModels = eventArgs.Argument as ITableItemGradingPointGroupingViewModel[] ?? eventArgs.Argument.ToArray();
            if (!viewModels.Any())
            {
                SelectedGradingPointsGroupsViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            List<GradingPointsGroupViewModel> selectedLines = GradingPointsGroupViewModels.Where(c => viewModels.Contains(c.TableItemGradingPointGroupingViewModel)).ToList();
            SelectedGradingPointsGroupsViewModels = selectedLines;
        }

        private void SelectedKnittingRangeViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<IKnittingRangePlacementDataViewModel>> eventArgs)
        {
            IKnittingRangePlacementDataViewModel[] viewModels = eventArgs.Argument as IKnittingRangePlacementDataViewModel[] ?? eventArgs.Argument.ToArray();
            if (!viewModels.Any())
            {
                SelectedKnittingRangeViewModels = Enumerable.Empty<SingleShapePartViewModel>();
                return;
            }

            List<KnittingRangePlacementViewModel> selectedVms = KnittingRangePlacementViewModels.Where(vm => viewModels.Contains(vm.KnittingRangePlacementDataViewModel)).ToList();
            SelectedKnittingRangeViewModels = selectedVms;
        }

        #region Synchronisieren der Ansicht mit GlobalStatus

        /// <summary>
        /// Clears the stepping info and optional shape element selections and leaves every other
        /// selection as it is.
        /// </summary>
        public void ClearSingleShapePartSelectionNotInGlobalStatus()
        {
            SelectedSteppingInfoViewModels = Enumerable.Empty<SingleShapePartViewModel>();
            SelectedOptionalShapeElementViewModels = Enumerable.Empty<SingleShapePartViewModel>();
        }

        /// <summary>
        /// Matches by the underlying DataItem through Equals rather than by view model instance,
        /// and drops selected items with no local counterpart. Non-active sizes keep their
        /// selection untouched.
        /// </summary>
        internal void SyncSelectionBetweenGlobalStatusAndFreeShapeMarkPoints()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            IEnumerable<ITableItemShapeMarkViewModel> itemsInGlobalStatus = globalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItems;
            SelectedFreeShapeMarkViewModels = itemsInGlobalStatus.Select(selectedVm => FreeShapeMarkViewModels.FirstOrDefault(vms => Equals(vms.TableItemShapeMarkViewModel.DataItem, selectedVm.DataItem))).Where(c => c != null).ToList();
        }

        /// <summary>
        /// Unlike the free mark sync, this one compares the table item view models themselves with
        /// Contains.
        /// </summary>
        internal void SyncSelectionBetweenGlobalStatusAndShapeMarkPointOfLines()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            IEnumerable<ITableItemShapeMarkViewModel> itemsInGlobalStatus = globalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItems;
            List<LineDependentShapeMarkViewModel> selectedVms = LineDependentShapeMarkViewModels.Where(vm => itemsInGlobalStatus.Contains(vm.TableItemShapeMarkViewModel)).ToList();
            SelectedLineDependentShapeMarkViewModels = selectedVms;
        }

        internal void SyncSelectionBetweenGlobalStatusAndGradingDimensions()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            IEnumerable<IConcreteDimensioningViewModel> itemsInGlobalStatus = globalStatus.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItems;
            List<GradingDimensionViewModel> selectedVm = GradingDimensionViewModels.Where(vm => itemsInGlobalStatus.Contains(vm.ConcreteDimensioningViewModel)).ToList();
            SelectedGradingDimensionViewModels = selectedVm;

            SelectedGradingDimensionViewModels = itemsInGlobalStatus.Select(selectedViewModel => GradingDimensionViewModels.FirstOrDefault(vms => Equals(vms.ConcreteDimensioningViewModel.ConcreteDimensioningData, selectedViewModel.ConcreteDimensioningData))).ToList();
        }

        /// <summary>
        /// Control dimensions are matched by table item Key, in the order of the global selection.
        /// </summary>
        internal void SyncSelectionBetweenGlobalStatusAndControlDimensions()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            IEnumerable<ITableItemControlDimensioningViewModel> itemsInGlobalStatus = globalStatus.TelrozoSelectionService.SelectedControlDimensioningViewModels.SelectedItems;
            SelectedControlDimensionViewModels = itemsInGlobalStatus.Select(selectedVm => ControlDimensionViewModels.FirstOrDefault(vms => vms.TableItemControlDimensioningViewModel.Key.Equals(selectedVm.Key))).ToList();
        }

        /// <summary>
        /// Matches by DataItem and keeps the order of the global selection, leaving out lines that
        /// have no view model here.
        /// </summary>
        internal void SyncSelectionBetweenGlobalStatusAndShapeLines()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            IEnumerable<ITableItemShapeLineViewModel> itemsInGlobalStatus = globalStatus.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItems;
            SelectedMainLineViewModels = itemsInGlobalStatus.Select(selectedVm => MainShapeLineViewModelsOfAllShapeElements.FirstOrDefault(mainShapeLineViewModel => Equals(mainShapeLineViewModel.TableItemShapeLineViewModel.DataItem, selectedVm.DataItem)))
                .Where(c => c != null).ToList();
        }

        internal void SyncSelectionBetweenGlobalStatusAndShapeLinePoints()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            List<ITableItemShapeLineViewModel> itemsInGlobalStatus = globalStatus.TelrozoSelectionService.SelectedShapeLinePointViewModels.SelectedItems.ToList();
            SelectedShapeLinePointViewModels = itemsInGlobalStatus.Select(selectedViewModel => MainShapeLinePointViewModelsOfAllShapeElements.FirstOrDefault(vms => Equals(vms.TableItemShapeLineViewModel.DataItem, selectedViewModel.DataItem))).Where(c => c != null).ToList();
        }

        /// <summary>
        /// Reuses the selection-changed handler by wrapping the service's current selection in
        /// event args with a null sender.
        /// </summary>
        internal void SyncSelectionBetweenGlobalStatusAndOptionalShapeElements()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            SelectedShapeElementViewModelsOnSelectedItemsChanged(null, new EventArgs<IEnumerable<IShapeElementViewModel>>(globalStatus.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems));
        }

        internal void SyncSelectionBetweenGlobalStatusAndGradingPointsGroups()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            SelectedGradingPointsGroupsViewModelsOnSelectedItemsChanged(null, new EventArgs<IEnumerable<ITableItemGradingPointGroupingViewModel>>(globalStatus.TelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItems));
        }

        /// <summary>
        /// Placements are matched by Id, in the order of the global selection.
        /// </summary>
        internal void SyncSelectionBetweenGlobalStatusAndKnittingRangePlacements()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            IEnumerable<IKnittingRangePlacementDataViewModel> itemsInGlobalStatus = globalStatus.TelrozoSelectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItems;
            SelectedKnittingRangeViewModels = itemsInGlobalStatus.Select(selectedViewModel => KnittingRangePlacementViewModels.FirstOrDefault(vms => vms.KnittingRangePlacementDataViewModel.Id.Equals(selectedViewModel.Id))).ToList();
        }

        /// <summary>
        /// Re-applies every kind of global selection to the rebuilt lists of the active size.
        /// OnTransactionClosed calls it after any transaction that set an update flag.
        /// </summary>
        internal void RefreshSelections()
        {
            if (!IsSingleShapeForActiveSize)
            {
                return;
            }

            SyncSelectionBetweenGlobalStatusAndGradingDimensions();
            SyncSelectionBetweenGlobalStatusAndControlDimensions();
            SyncSelectionBetweenGlobalStatusAndShapeLines();
            SyncSelectionBetweenGlobalStatusAndShapeLinePoints();
            SyncSelectionBetweenGlobalStatusAndFreeShapeMarkPoints();
            SyncSelectionBetweenGlobalStatusAndShapeMarkPointOfLines();
            SyncSelectionBetweenGlobalStatusAndOptionalShapeElements();
            SyncSelectionBetweenGlobalStatusAndKnittingRangePlacements();
            SyncSelectionBetweenGlobalStatusAndGradingPointsGroups();
        }
        #endregion

        #endregion
    }
}
