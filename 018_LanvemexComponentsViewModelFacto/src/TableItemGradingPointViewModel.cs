/*
 * Represents one grading point row of the grading point table for binding, with
 * transaction-guarded setters over DataItem. It turns the record's TableItemChanged notices into
 * property notices and into its own ItemChanged event. GradingPointDependencies mirrors the
 * record's dependency list: it is filled once in the constructor, then kept in step by Added and
 * Removed notices through Factory's UI-thread helpers. Fabric piece, shape line, source and
 * position lookups search the parent tables by key on each call, without caching. Grouping state
 * is changed through SetToGroup and RemoveFromGroup.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using Lanvemex.ExtensionMethods;


    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemGradingPointViewModel : TableItemRefBaseViewModel<TableGradingPointViewModel, ITableItemRefGradingPoint>, ITableItemGradingPointViewModel
    {
        #region Constructor(s)

        /// <summary>
        /// Initialised before the constructor body runs, so InitGradingPointDependencies can fill
        /// it and the read-only wrapper can be built over it.
        /// </summary>
        public AsyncObservableCollection<IGradingPointDependencyViewModel> GradingPointDependencies { get; } = new AsyncObservableCollection<IGradingPointDependencyViewModel>();

        public TableItemGradingPointViewModel(TableGradingPointViewModel parentViewModel, ITableItemRefGradingPoint tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            // Both handlers stay attached for the object's life; Cleanup detaches
            // TableItemChanged.
            this.DataItem.TableItemChanged += this.OnTableItemChanged;
            this.DataItem.ItemsCollectionChanged += this.OnItemsCollectionChanged;

            this.InitGradingPointDependencies();

            // ReadOnlyObservableCollection wraps the same list and forwards its change notices, so
            // later adds and removes show through GradingPointDependenciesCollection.
            GradingPointDependenciesCollection = new ReadOnlyObservableCollection<IGradingPointDependencyViewModel>(GradingPointDependencies);
        }

        /// <summary>
        /// Each evaluation runs the FabricPieceViewModel search; the piece description is included
        /// only when that search finds a piece.
        /// </summary>
        public string DebuggerDisplay => this.FabricPieceViewModel != null
            ? $"{typeof(TableItemGradingPointViewModel).Name} {nameof(Key)} : {Key.Key} \t {typeof(TableItemFabricPieceViewModel).Name} {this.FabricPieceViewModel.Description}"
            : $"{typeof(TableItemGradingPointViewModel).Name} {nameof(Key)} : {Key.Key}";

        #endregion

        #region Properties

        public Key16 FabricPieceKey
        {
            get { return this.DataItem.FabricPieceKey; }
            set
            {
                if (!this.FabricPieceKey.Equals(value))
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => this.DataItem.FabricPieceKey = value);
            }
        }

        public ITableItemFabricPieceViewModel FabricPieceViewModel
        {
            get
            {
                // Path: grading point table, then its parent, then that parent's fabric piece
                // table. The result is null when no piece has FabricPieceKey. It is not cached, so
                // the FabricPieceKey notice in OnTableItemChanged is enough to refresh bindings.
                return this.ParentViewModel.ParentViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.FabricPieceKey));
            }
        }

        public ReadOnlyObservableCollection<IGradingPointDependencyViewModel> GradingPointDependenciesCollection { get; }

        /// <summary>
        /// These three flags are computed over the current dependency list on every read and get no
        /// property notice of their own.
        /// </summary>
        public bool HasAxisDependency => GradingPointDependencies.Any(dep => dep.Kind == GradingPointDependendyKind.Axis);

        public bool HasMirroringDependency => GradingPointDependencies.Any(dep => dep.Kind == GradingPointDependendyKind.Mirror);

        public bool HasPositionDependency => GradingPointDependencies.Any(dep => dep.Kind == GradingPointDependendyKind.Position);

        public bool IsMirroredOnVerticalOriginAxis
        {
            get
            {
                // An empty dependency list gives false; one qualifying dependency is enough for
                // true.
                if (GradingPointDependenciesCollection.Any(itm => itm.IsMirroredOnVerticalOriginAxis))
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsOnSymmetryAxis
        {
            get { return this.DataItem.IsOnSymmetryAxis; }
            set
            {
                if (this.IsOnSymmetryAxis != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => this.DataItem.IsOnSymmetryAxis = value);
            }
        }

        public bool IsOrigin
        {
            get { return this.DataItem.IsOrigin; }
            set
            {
                if (this.IsOrigin != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => this.DataItem.IsOrigin = value);
            }
        }

        private bool isGrouped;

        /// <summary>
        /// Three levels up: grading point table, its parent, then that parent's parent.
        /// </summary>
        public IShapeDataViewModel ShapeDataViewModel => this.ParentViewModel.ParentViewModel.ParentViewModel;

        public Guid ShapeTypeControlId
        {
            get { return this.DataItem.ShapeTypeControlId; }
            set
            {
                if (this.ShapeTypeControlId != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => this.DataItem.ShapeTypeControlId = value);
            }
        }

        public ITableGradingPointViewModel TableGradingPointViewModel => this.ParentViewModel;
        #endregion

        public bool IsGrouped
        {
            get => this.isGrouped;
            set
            {
                // The notice from OnAutoPropertyChanged fires only when the value actually
                // changes.
                if (this.IsGrouped != value)
                {
                    this.isGrouped = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        #region Methods

        public ITableItemShapeLineViewModel GetOutgoingShapeLine(ITableShapeLineViewModel shapeLineTable)
        {
            // Compares Key values and returns the first line leaving this point, or null when the
            // table has none.
            return shapeLineTable.Items.FirstOrDefault(line => line.GradingPointKey.Key == this.Key.Key);
        }

        public IGradingPointDependencyRef CreateDependency(GradingPointDependendyKind kind)
        {
            // Only delegates to the record. Whether the result is already in the record's list is
            // decided by the record, not here.
            return this.DataItem.CreateDependency(kind);
        }

        public void AddDependency(IGradingPointDependencyRef dependency)
        {
            // GradingPointDependencies is not touched here; the wrapper appears once the record
            // raises its Added notice, handled in OnItemsCollectionChanged.
            this.DataItem.AddDependency(dependency);
        }

        public void RemoveDependency(IGradingPointDependencyRef dependency)
        {
            this.DataItem.RemoveDependency(dependency);
        }

        public ITableItemRefPositionInfoBaseViewModel GetRefPositionInfoBaseVm(IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            // GetLookupEntry returns a map keyed by size id. The result is the first non-null
            // entry for the given size, or null when there is no map, no key for that size, or
            // only null entries.
            var lookupEntry = this.ParentViewModel.GetLookupEntry(this);

            if (lookupEntry != null && lookupEntry.ContainsKey(shapeSizeItemViewModel.Id))
                return lookupEntry[shapeSizeItemViewModel.Id].FirstOrDefault(itm => itm != null);

            return null;
        }
        #endregion

        #region Fields

        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        private void InitGradingPointDependencies()
        {
            // Each existing record gets its own wrapper, with this point as parent so the wrapper
            // can resolve sibling points.
            foreach (var dep in this.DataItem.Dependencies)
                this.GradingPointDependencies.Add(new GradingPointDependencyViewModel(this, dep));
        }



        #endregion

        #region ICleanup

        public override void Cleanup()
        {
            // Only TableItemChanged is detached here.
            this.DataItem.TableItemChanged -= this.OnTableItemChanged;

            // The cast requires every item to implement ICleanup. The dependency wrappers are
            // cleaned up while still in the list, and only then is the list cleared.
            this.GradingPointDependencies?.ForEach(itm => ((ICleanup)itm).Cleanup());

            if (this.GradingPointDependencies != null)
            {
                Factory.ClearSyncToUiThread(this.GradingPointDependencies);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handlers are kept by itemChangedUiWeakEvent; OnTableItemChanged fires it with each
        /// record notice.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefGradingPointProperties>> ItemChanged
        {
            add { this.itemChangedUiWeakEvent.Add(value); }
            remove { this.itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion
        #region ToString

        public override string ToString()
        {
            return this.DebuggerDisplay;
        }

        #endregion

        private void OnItemsCollectionChanged(object sender, EventArgs<GradingPointDependenciesChangeType, IGradingPointDependencyRef> e)
        {
            // Change types other than Added and Removed are ignored.
            switch (e.FirstArgument)
            {
                case GradingPointDependenciesChangeType.Added:
                    // The wrapper is created on the calling thread, and only the list insertion
                    // goes through the UI-thread helper.
                    Factory.AddSyncToUiThread(this.GradingPointDependencies, new GradingPointDependencyViewModel(this, e.SecondArgument));
                    break;

                case GradingPointDependenciesChangeType.Removed:
                    // Interface operands make == a reference comparison, so only the wrapper built
                    // around this exact record matches. If none matches, nothing happens.
                    var itmToDelete = this.GradingPointDependencies.FirstOrDefault(itm => itm.GradingPointDependencyData == e.SecondArgument);

                    if (itmToDelete != null)
                    {
                        // The wrapper is removed from the bound list before it is cleaned up, so
                        // bindings stop showing it first.
                        Factory.RemoveSyncToUiThread(this.GradingPointDependencies, itmToDelete);
                        ((GradingPointDependencyViewModel)itmToDelete).Cleanup();
                    }
                    break;
            }
        }

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefGradingPointProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefGradingPointProperties.Key:
                    this.OnPropertyChanged(() => this.Key);
                    break;

                case TableItemRefGradingPointProperties.IsUsed:
                    this.OnPropertyChanged(() => this.IsUsed);
                    break;

                case TableItemRefGradingPointProperties.IsUsedForSave:
                    this.OnPropertyChanged(() => this.IsUsedForSave);
                    break;

                case TableItemRefGradingPointProperties.ShapeTypeControlId:
                    this.OnPropertyChanged(() => this.ShapeTypeControlId);
                    break;

                case TableItemRefGradingPointProperties.IsOnSymmetryAxis:
                    this.OnPropertyChanged(() => this.IsOnSymmetryAxis);
                    break;

                // FabricPieceViewModel is derived from the key, so both need a notice for bindings
                // to refresh.
                case TableItemRefGradingPointProperties.FabricPieceKey:
                    this.OnPropertyChanged(() => this.FabricPieceKey);
                    this.OnPropertyChanged(() => this.FabricPieceViewModel);
                    break;

                case TableItemRefGradingPointProperties.IsOrigin:
                    this.OnPropertyChanged(() => this.IsOrigin);
                    break;
            }

            // Every argument is forwarded, including values without a branch above, after the
            // property notices are raised.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefGradingPointProperties>(eventArgs.Argument));
        }

        #region IGroupable<ITableGroupGradingPointViewModel>

        /// <summary>
        /// Written only by SetToGroup and RemoveFromGroup, and raises no notice of its own.
        /// </summary>
        public ITableItemGradingPointGroupingViewModel GradingPointGroupingViewModel { get; private set; }

        /// <summary>
        /// The decimal places the point's measures are shown with; kept as set.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Shape.GarmentSP Sp { get; set; }

        /// <summary>
        /// The number format with <see cref="Sp"/> decimal places ("0", "0.0", ...).
        /// </summary>
        public string ReferenceMeasureToString()
        {
            // The cast count sets the number of zeros after the point: Sp cast to 3 gives "0."
            // plus "000", that is "0.000". A negative cast value makes the string constructor
            // throw ArgumentOutOfRangeException.
            return this.Sp == 0 ? "0" : "0." + new string('0', (int)this.Sp);
        }

        public void SetToGroup(TableItemGradingPointGroupingViewModel tableItemGradingPointGroupingViewModel)
        {
            // The group is assigned before IsGrouped changes, so a handler reacting to the
            // IsGrouped notice already sees the new group.
            GradingPointGroupingViewModel = tableItemGradingPointGroupingViewModel;

            IsGrouped = true;
        }

        public void RemoveFromGroup()
        {
            // Cleared before IsGrouped becomes false, mirroring the order in SetToGroup.
            GradingPointGroupingViewModel = null;

            IsGrouped = false;
        }
        #endregion

        #region Members the grading point business reads

        /// <summary>
        /// True when some other point in the same table has a dependency whose axis, mirror or
        /// position keys include this point's Key. The point's own dependencies are skipped, and
        /// each read scans every point and each of its dependencies.
        /// </summary>
        public bool IsSource => this.ParentViewModel.Items.Any(other => other != this && other.GradingPointDependenciesCollection.Any(dependency =>
            new[] { dependency.KindAxisGradingPoint1, dependency.KindAxisGradingPoint2, dependency.KindMirrorGradingPointAxis, dependency.KindMirrorGradingPointMirrored, dependency.KindPositionGradingPoint }
                .Any(key => key.HasValue && key.Value.Equals(this.Key))));

        /// <summary>
        /// True once the parent table's Items no longer contains this instance, for example after
        /// its row is removed.
        /// </summary>
        public bool IsDeleted => !this.ParentViewModel.Items.Contains(this);

        /// <summary>
        /// Plain flags kept as set, with no property notice.
        /// </summary>
        public bool IsModifyForBalance { get; set; }

        public bool IsParalellOnPickedButtonLine { get; set; }
        #endregion

        /// <summary>
        /// Whether the point holds all placeholders of its piece, kept as set.
        /// </summary>
        public bool AllPlaceholders { get; set; }

        public bool IsPointOfInterior { get; set; }

        /// <summary>
        /// The eyelet knitting ranges placed at the point: none.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IKnittingRangePlacementDataViewModel> EyeletKnittingRangePlacementData { get; } = new IKnittingRangePlacementDataViewModel[0];

        /// <summary>
        /// Whether a tool eyelet knitting range is placed at the point, kept as set.
        /// </summary>
        public bool ToolEyeletKnittingRangePlacementData { get; set; }

        /// <summary>
        /// The shape mark knitting ranges placed at the point: none.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IKnittingRangePlacementDataViewModel> ShapeMarkKnittingRangePlacementData { get; } = new IKnittingRangePlacementDataViewModel[0];

        /// <summary>
        /// The right cable knitting ranges placed at the point: none.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IKnittingRangePlacementDataViewModel> RightCableKnittingRangePlacementData { get; } = new IKnittingRangePlacementDataViewModel[0];

        /// <summary> Whether the point is flagged as no grading point, kept as set. </summary>
        public bool IsNoGradingPoint { get; set; }
    }
}
