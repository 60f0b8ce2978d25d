/*
 * Wraps one ISingleShape data object for the UI and keeps the two in step. Most settable
 * properties read straight from the shape and, when the value differs, write back inside a
 * transaction; the shape's Changed event is then turned into property-change notifications and
 * passed on through ItemChanged. The shape's elements and the free marks of its shape mark table
 * are mirrored into observable collections, updated from collection events through Factory's add
 * and remove UI-thread helpers. Stitch density X and Y are cached locally, and in Lines input mode
 * their writes are delayed two seconds on a background task before the shape lines are recomputed.
 * Cleanup detaches the constructor's handlers and cleans child view models, while Dispose only
 * disposes the pending delay's token source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <seealso cref="Lanvemex.Components.ViewModelFactory.TablePresenterViewModel" />
    /// <seealso cref="Lanvemex.Components.ViewModelFactory.ISingleShapeViewModel" />
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class SingleShapeViewModel : TablePresenterViewModel, ISingleShapeViewModel
    {
        /// <summary>
        /// Backing list for FreeTableItemShapeMarkCollection. OnShapeMarkCollectionChanged keeps it
        /// to marks whose kind is Free and which are not the all-sizes origin point, and never adds
        /// the same mark twice.
        /// </summary>
        internal AsyncObservableCollection<ITableItemShapeMarkViewModel> FreeTableItemShapeMarks { get; } = new AsyncObservableCollection<ITableItemShapeMarkViewModel>();
        /// <summary>
        /// Backing list for ShapeElementViewModelCollection, with at most one view model per shape
        /// element, because AddShapeElement skips an element that is already wrapped (compared by
        /// reference).
        /// </summary>
        internal AsyncObservableCollection<IShapeElementViewModel> ShapeElementCollection { get; } = new AsyncObservableCollection<IShapeElementViewModel>();
        /// <summary>
        /// Stores the ItemChanged handlers; OnSingleShapeChanged fires it once per shape change,
        /// after its own property notifications.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        /// <summary>
        /// Local copy of the shape's density. The getter returns it, so a value set in Lines mode
        /// is visible at once, while the write to the shape waits in UpdateStitchDensityAsync.
        /// OnSingleShapeChanged refreshes it from the shape.
        /// </summary>
        private double stitchDensityX;
        private double stitchDensityY;
        /// <summary>
        /// Source for the latest delayed density update. Each new Lines-mode update cancels the
        /// previous one and replaces it, so only the last value set within two seconds reaches the
        /// shape.
        /// </summary>
        private CancellationTokenSource currentUpdateStitchDensityTokenSource;
        /// <summary>
        /// Set only by Dispose(true), so a second Dispose call does nothing.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Created on first request by SingleShapeMetaDataViewModel, and may stay null. Cleanup and
        /// OnLanguageChanged use ?. for this field and the next one, so view models that were never
        /// requested are skipped.
        /// </summary>
        private SingleShapeMetaDataViewModel singleShapeMetaDataViewModel;
        private StartDataRefViewModel startDataRefViewModel;

        /// <inheritdoc />
        public ushort DistanceLeftRight
        {
            get => SingleShape.DistanceLeftRight;
            set
            {
                // The inequality check avoids opening a transaction when the value is unchanged.
                // The other transactional setters below follow the same pattern.
                if (DistanceLeftRight != value)
                {
                    // The setter raises no notification itself. The UI learns of the change when
                    // SingleShape raises Changed, which OnSingleShapeChanged turns into
                    // OnPropertyChanged for DistanceLeftRight.
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.DistanceLeftRight = value);
                }
            }
        }

        /// <inheritdoc />
        public Key16 FabricPieceKey
        {
            get => SingleShape.FabricPieceKey;
            set
            {
                // Key16 is compared with Equals, as in FillColorKey below.
                if (!FabricPieceKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.FabricPieceKey = value);
                }
            }
        }

        /// <inheritdoc />
        public ITableItemFabricPieceViewModel FabricPieceViewModel => ParentViewModel.ParentViewModel?.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(itm => MatchesFabricPieceKey(itm));

        /// <summary>
        /// Predicate used by FabricPieceViewModel, which searches the fabric piece table of the
        /// grading data two view model levels up. That lookup gives null when the shape data view
        /// model is null, because the ?. chain stops there, or when no item carries this key.
        /// </summary>
        private bool MatchesFabricPieceKey(ITableItemFabricPieceViewModel itm) {
            return itm.Key.Equals(FabricPieceKey);
        }

        /// <inheritdoc />
        public Key16 FillColorKey
        {
            get => SingleShape.FillColorKey;
            set
            {
                if (!FillColorKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.FillColorKey = value);
                }
            }
        }

        /// <inheritdoc />
        public IColorItemViewModel FillColorViewModel => ParentViewModel.ParentViewModel.TableColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(FillColorKey));

        /// <inheritdoc />
        // ReSharper disable once MemberCanBePrivate.Global
        public UnionKeyOrId FillKnittingElementOrNeedleAction
        {
            get => SingleShape.FillKnittingElementOrNeedleAction;
            set
            {
                if (FillKnittingElementOrNeedleAction != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.FillKnittingElementOrNeedleAction = value);
                }
            }
        }

        /// <inheritdoc />
        public IKnittingElementItemViewModel FillKnittingElementOrNeedleActionViewModel => ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(FillKnittingElementOrNeedleAction);

        /// <inheritdoc />
        public int Height => SingleShape.Height;

        /// <inheritdoc />
        public int Index
        {
            get => SingleShape.Index;
            set
            {
                if (Index != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.Index = value);
                }
            }
        }

        /// <inheritdoc />
        public bool IsUsed
        {
            get => SingleShape.IsUsed;
            set
            {
                if (IsUsed != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.IsUsed = value);
                }
            }
        }

        /// <inheritdoc />
        public int OffsetStitchesForStartInGradingView
        {
            get => SingleShape.OffsetStitchesForStartInGradingView;
            set
            {
                if (OffsetStitchesForStartInGradingView != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.OffsetStitchesForStartInGradingView = value);
                }
            }
        }

        /// <inheritdoc />
        public ITableItemShapeMarkViewModel OriginShapeMarkPointViewModel => this.TableShapeMarkViewModel.Items.FirstOrDefault(d => d.IsOriginPointAllSizes);

        /// <inheritdoc />
        public IProtectionRowsRef ProtectionRows => SingleShape.ProtectionRowsRef;

        /// <inheritdoc />
        public IPatternElementData RasterrizedSingleShape { get; }

        /// <inheritdoc />
        public IShapeInputTypeItemViewModel SelectedShapeInputTypeItemViewModel
        {
            // Gives the item of the input-type list whose Value equals the shape's current
            // ShapeInputType, or null if the list has no such item.
            get => ShapeInputTypeViewModel.Items.FirstOrDefault(itm => itm.Value == ShapeInputType);
            set
            {
                // A null selection, such as a list clearing its selection, or a reselection of the
                // current value, leaves the shape untouched.
                if (value == null || value.Value == ShapeInputType)
                {
                    return;
                }
                // Goes through the ShapeInputType setter so its change check and transaction
                // apply; the same holds for the unit selection below.
                ShapeInputType = value.Value;
            }
        }

        /// <inheritdoc />
        public IShapeInputUnitItemViewModel SelectedShapeInputUnitItemViewModel
        {
            // Same lookup as SelectedShapeInputTypeItemViewModel, matched against ShapeInputUnit.
            get => ShapeInputUnitViewModel.Items.FirstOrDefault(itm => itm.Value == ShapeInputUnit);
            set
            {
                if (value == null || value.Value == ShapeInputUnit)
                {
                    return;
                }
                ShapeInputUnit = value.Value;
            }
        }

        /// <inheritdoc />
        public IShapeData ShapeData => SingleShape.ShapeData;

        /// <inheritdoc />
        public ShapeInputType ShapeInputType
        {
            get => SingleShape.ShapeInputType;
            set
            {
                if (ShapeInputType != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.ShapeInputType = value);
                }
            }
        }

        /// <inheritdoc />
        public IShapeInputTypeViewModel ShapeInputTypeViewModel => ViewModel.Factory.GetShapeInputTypeViewModel();

        /// <inheritdoc />
        public ShapeInputUnit ShapeInputUnit
        {
            get => SingleShape.ShapeInputUnit;
            set
            {
                if (ShapeInputUnit != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.ShapeInputUnit = value);
                }
            }
        }

        /// <inheritdoc />
        public IShapeInputUnitViewModel ShapeInputUnitViewModel => ViewModel.Factory.GetShapeInputUnitViewModel();

        /// <inheritdoc />
        public ISingleShape SingleShape { get; }

        /// <summary>
        /// A plain stored value; no other member of this class reads or writes it.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.PrintData.IPrintItemSingleShape PrintItem { get; set; }

        /// <inheritdoc />
        public IStartDataRef StartDataRef => SingleShape.StartDataRef;

        /// <inheritdoc />
        public IStartDataRefViewModel StartDataRefViewModel => startDataRefViewModel ?? (startDataRefViewModel = new StartDataRefViewModel(StartDataRef));

        /// <inheritdoc />
        public SteppingLogic SteppingLogic
        {
            get => SingleShape.SteppingLogic;
            set
            {
                if (SteppingLogic != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.SteppingLogic = value);
                }
            }
        }

        /// <inheritdoc />
        public double StitchDensityTo
        {
            get => SingleShape.StitchDensityTo;
            set
            {
                if (!StitchDensityTo.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.StitchDensityTo = value);
                }
            }
        }

        /// <inheritdoc />
        public double StitchDensityX
        {
            get => stitchDensityX;
            set
            {
                // Compares against the cached value, not the shape's, so in Lines mode a repeat of
                // a value still waiting to be written is ignored.
                if (!StitchDensityX.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        LanvemexTransactionIds.UpdateShapeDataViewModel,
                        () =>
                    {
                        // Passes the new X together with the cached Y, so both axes are always
                        // written to the shape as a pair. The cache is set afterwards, so in Lines
                        // mode the getter shows the new value during the two-second delay.
                        UpdateStitchDensity(value, StitchDensityY);
                        stitchDensityX = value;
                    });
                }
            }
        }

        /// <inheritdoc />
        public double StitchDensityY
        {
            get => stitchDensityY;
            set
            {
                if (!StitchDensityY.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        LanvemexTransactionIds.UpdateShapeDataViewModel,
                        () =>
                    {
                        // Mirror of StitchDensityX: the cached X is paired with the new Y.
                        UpdateStitchDensity(StitchDensityX, value);
                        stitchDensityY = value;
                    });
                }
            }
        }

        /// <inheritdoc />
        public ITableData Tables => SingleShape.Tables;

        /// <inheritdoc />
        public short UnevenNumberedWidth
        {
            get => SingleShape.UnevenNumberedWidth;
            set
            {
                if (UnevenNumberedWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.UnevenNumberedWidth = value);
                }
            }
        }

        /// <inheritdoc />
        public bool UseStart
        {
            get => SingleShape.UseStart;
            set
            {
                if (UseStart != value)
                {
                    TransactionManagerHelper.UseTransaction(LanvemexTransactionIds.UpdateShapeDataViewModel, () => SingleShape.UseStart = value);
                }
            }
        }

        /// <inheritdoc />
        public int Width => SingleShape.Width;

        /// <inheritdoc />
        public ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> FreeTableItemShapeMarkCollection { get; }
        /// <inheritdoc />
        public ShapeSizeItemViewModel ParentViewModel { get; set; }
        /// <inheritdoc />
        public IShapeDataViewModel ShapeDataViewModel => this.ParentViewModel.ParentViewModel;

        /// <inheritdoc />
        public ReadOnlyObservableCollection<IShapeElementViewModel> ShapeElementViewModelCollection { get; }

        /// <inheritdoc />
        public IShapeSizeItemViewModel ShapeSizeItemViewModel => ParentViewModel;

        /// <inheritdoc />
        public ISingleShapeMetaDataViewModel SingleShapeMetaDataViewModel
        {
            get
            {
                // Created once on first access, bound to this view model and the shape's MetaData,
                // and reused after that.
                if (singleShapeMetaDataViewModel == null)
                {
                    singleShapeMetaDataViewModel = new SingleShapeMetaDataViewModel(this, SingleShape.MetaData);

                }

                return singleShapeMetaDataViewModel;
            }
        }

        /// <summary>
        /// Element view models filtered to the concrete ShapeElementViewModel type, for the calls
        /// made on that class (UseTableShapeLineViewModel, Cleanup, OnLanguageChanged). Items of
        /// another type are skipped by OfType.
        /// </summary>
        internal IEnumerable<ShapeElementViewModel> MyShapeElements => ShapeElementCollection.OfType<ShapeElementViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleShapeViewModel" /> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="singleShape">The single shape.</param>
        public SingleShapeViewModel([NotNull] ShapeSizeItemViewModel parentViewModel, [NotNull] ISingleShape singleShape)
            : base(singleShape, TableDataPresenterType.SingleShape, false)
        {
            // ParentViewModel is set before anything else runs, so lookups through the parent
            // chain work from here on.
            ParentViewModel = parentViewModel;
            // InitTables runs before SingleShape is assigned, so at that point the SingleShape
            // property is still null.
            InitTables();
            // The shape must be assigned before InitShapeElements, which reads
            // SingleShape.AllShapeElements.
            SingleShape = singleShape;
            SingleShape.Changed += OnSingleShapeChanged;
            SingleShape.ShapeElementsCollectionChanged += OnShapeElementCollectionChanged;

            // Wraps each existing element through AddShapeElement, which also stops an element
            // from being wrapped twice.
            InitShapeElements();
            ShapeElementViewModelCollection = new ReadOnlyObservableCollection<IShapeElementViewModel>(ShapeElementCollection);

            // Subscribes before InitFreeShapeMarkItems seeds the free list. Cleanup removes this
            // handler.
            this.TableShapeMarkViewModel.Items.AddCollectionChanged(OnShapeMarkCollectionChanged);
            // Hands the shape line table view model to every element view model created above,
            // whatever its value was when AddShapeElement ran.
            MyShapeElements.ForEach(itm => itm.UseTableShapeLineViewModel(TableShapeLineViewModel));

            FreeTableItemShapeMarkCollection = new ReadOnlyObservableCollection<ITableItemShapeMarkViewModel>(FreeTableItemShapeMarks);
            // Replays the current marks as an Add, so the free list starts with the same filter
            // that later changes use.
            InitFreeShapeMarkItems();
            // The density cache starts from the shape's stored values; until then both fields are
            // 0.
            stitchDensityX = singleShape.StitchDensityX;
            stitchDensityY = singleShape.StitchDensityY;
        }

        /// <inheritdoc />
        public IShapeElementViewModel BaseShapeElementViewModel => MyShapeElements.FirstOrDefault(itm => itm.ShapeElementType == ShapeElementType.Base);
        /// <summary>
        /// Shows the class name, followed by the fabric piece when FabricPieceViewModel finds one.
        /// ToString returns the same text.
        /// </summary>
        public string DebuggerDisplay => FabricPieceViewModel != null ? $"{nameof(SingleShapeViewModel)} {nameof(FabricPieceViewModel)} : {FabricPieceViewModel}" : nameof(SingleShapeViewModel);

        /// <summary>
        /// Only disposes the delay token source and marks the instance disposed. Called with
        /// disposing false it does nothing and leaves disposed false. Event handlers are detached
        /// by Cleanup, not here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // Only this branch sets disposed, so an instance is marked disposed only after
            // Dispose().
            if (disposing)
            {
                currentUpdateStitchDensityTokenSource?.Dispose();
                disposed = true;
            }
        }

        /// <inheritdoc />
        public ITableItemRefShapeMark CreateTableItemShapeMark() => this.TableShapeMarkViewModel.CreateItem();

        /// <inheritdoc />
        public ITableItemShapeMarkViewModel AddFreeTableItemShapeMark(ITableItemRefShapeMark newTableItemShapeMark)
        {
            // The kind is set to Free before adding. So when the table's Items report the new
            // mark, OnShapeMarkCollectionChanged accepts it into the free marks, unless it is the
            // all-sizes origin point.
            newTableItemShapeMark.ShapeMarkKind = ShapeMarkKind.Free;
            return this.TableShapeMarkViewModel.AddItem(newTableItemShapeMark);
        }

        /// <inheritdoc />
        public void RemoveTableItemShapeMark(ITableItemShapeMarkViewModel tableItemShapeMarkToRemove) => this.TableShapeMarkViewModel.RemoveItem(tableItemShapeMarkToRemove);

        /// <inheritdoc />
        public event EventHandler<EventArgs<SingleShapeProperties>> ItemChanged
        {
            // Handlers are kept in itemChangedUiWeakEvent rather than in a delegate field of this
            // class.
            add => itemChangedUiWeakEvent.Add(value);
            remove => itemChangedUiWeakEvent.Remove(value);
        }

        /// <inheritdoc />
        public ITableItemShapeLineViewModel GetShapeLineItemViewModel(ITableItemRefShapeLine tableRefShapeLineItem) => this.TableShapeLineViewModel.Items.FirstOrDefault(itm => itm.DataItem == tableRefShapeLineItem);

        /// <summary>
        /// A synthetic Add with a null sender lists every current mark. Marks already in the free
        /// list are skipped by the Contains check, so calling it again adds nothing twice.
        /// </summary>
        private void InitFreeShapeMarkItems() => OnShapeMarkCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableShapeMarkViewModel.Items));

        private void InitShapeElements()
        {
            // Each element the shape reports, including the base element, gets a view model if it
            // has none yet.
            foreach (var itm in SingleShape.AllShapeElements)
            {
                AddShapeElement(itm);
            }
        }

        private void OnShapeElementCollectionChanged(object sender, EventArgs<SingleShapeShapeElementsChangeType, IShapeElement> e)
        {
            // Only Added and Removed are handled; any other change type leaves the element view
            // models as they are.
            switch (e.FirstArgument)
            {
                case SingleShapeShapeElementsChangeType.Added:
                    AddShapeElement(e.SecondArgument);
                    break;
                case SingleShapeShapeElementsChangeType.Removed:
                    RemoveShapeElement(e.SecondArgument);
                    break;
            }
        }

        private void RemoveShapeElement(IShapeElement shapeElementToRemove)
        {
            // Finds the view model by reference equality with the data element. Nothing happens if
            // no view model wraps it.
            var itmRemove = ShapeElementCollection.FirstOrDefault(itm => itm.ShapeElement == shapeElementToRemove);
            if (itmRemove != null)
            {
                // Removal goes through the UI-thread helper, and the removed view model is then
                // cleaned up. The cast expects every item to be a ShapeElementViewModel, which
                // AddShapeElement always creates.
                Factory.RemoveSyncToUiThread(ShapeElementCollection, itmRemove);
                ((ShapeElementViewModel)itmRemove).Cleanup();
            }
        }

        private void OnShapeMarkCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled. Replace, Move and Reset leave the free list
            // unchanged, so a Reset of the mark table does not clear it.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    // OfType skips any new item that is not a mark view model.
                    foreach (var itm in e.NewItems.OfType<ITableItemShapeMarkViewModel>())
                    {
                        // A mark counts as free only when its kind is Free and it is not
                        // the all-sizes origin point. That origin point is exposed separately
                        // through OriginShapeMarkPointViewModel.
                        if (itm.ShapeMarkKind == ShapeMarkKind.Free &&
                            itm.IsOriginPointAllSizes == false &&
                            FreeTableItemShapeMarks.Contains(itm) == false)
                        {
                            Factory.AddSyncToUiThread(FreeTableItemShapeMarks, itm);
                        }
                    }

                    break;
                }

                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (var itm in e.OldItems.OfType<ITableItemShapeMarkViewModel>())
                    {
                        // Only marks that were accepted as free are removed, so removing the
                        // origin point or a non-free mark does nothing here.
                        if (FreeTableItemShapeMarks.Contains(itm))
                        {
                            Factory.RemoveSyncToUiThread(FreeTableItemShapeMarks, itm);
                        }
                    }

                    break;
                }
            }
        }

        private void OnSingleShapeChanged(object sender, EventArgs<SingleShapeProperties> e)
        {
            // Each shape property is raised on its view model property. Properties derived from it
            // are raised too: for example, a FabricPieceKey change also raises
            // FabricPieceViewModel, so the looked-up table item is refreshed. Values not listed
            // only fire ItemChanged.
            switch (e.Argument)
            {
                case SingleShapeProperties.Index:
                {
                    OnPropertyChanged(() => Index);
                    break;
                }
                case SingleShapeProperties.FabricPieceKey:
                {
                    OnPropertyChanged(() => FabricPieceKey);
                    OnPropertyChanged(() => FabricPieceViewModel);
                    break;
                }
                case SingleShapeProperties.ShapeInputType:
                {
                    OnPropertyChanged(() => ShapeInputType);
                    OnPropertyChanged(() => SelectedShapeInputTypeItemViewModel);
                    break;
                }
                case SingleShapeProperties.ShapeInputUnit:
                {
                    OnPropertyChanged(() => ShapeInputUnit);
                    OnPropertyChanged(() => SelectedShapeInputUnitItemViewModel);
                    break;
                }
                case SingleShapeProperties.SteppingLogic:
                {
                    OnPropertyChanged(() => SteppingLogic);
                    break;
                }
                case SingleShapeProperties.StitchDensityX:
                {
                    // Refreshes the cache from the shape first, so that changes made on the shape
                    // directly, including the delayed write from UpdateStitchDensityAsync, appear
                    // in the getter. The Y case below works the same way.
                    stitchDensityX = SingleShape.StitchDensityX;
                    OnPropertyChanged(() => StitchDensityX);
                    break;
                }

                case SingleShapeProperties.StitchDensityY:
                {
                    stitchDensityY = SingleShape.StitchDensityY;
                    OnPropertyChanged(() => StitchDensityY);
                    break;
                }

                case SingleShapeProperties.StitchDensityTo:
                {
                    OnPropertyChanged(() => StitchDensityTo);
                    break;
                }
                case SingleShapeProperties.UnevenNumberedWidth:
                {
                    OnPropertyChanged(() => UnevenNumberedWidth);
                    break;
                }
                case SingleShapeProperties.DistanceLeftRight:
                {
                    OnPropertyChanged(() => DistanceLeftRight);
                    break;
                }
                case SingleShapeProperties.UseStart:
                {
                    OnPropertyChanged(() => UseStart);
                    break;
                }
                case SingleShapeProperties.FillKnittingElementOrNeedleAction:
                {
                    OnPropertyChanged(() => FillKnittingElementOrNeedleAction);
                    OnPropertyChanged(() => FillKnittingElementOrNeedleActionViewModel);
                    break;
                }
                case SingleShapeProperties.FillColorKey:
                {
                    OnPropertyChanged(() => FillColorKey);
                    OnPropertyChanged(() => FillColorViewModel);
                    break;
                }
                case SingleShapeProperties.IsUsed:
                {
                    OnPropertyChanged(() => IsUsed);
                    break;
                }
                case SingleShapeProperties.Width:
                {
                    OnPropertyChanged(() => Width);
                    break;
                }
                case SingleShapeProperties.Height:
                {
                    OnPropertyChanged(() => Height);
                    break;
                }
                case SingleShapeProperties.OffsetStitchesForStartInGradingView:
                {
                    OnPropertyChanged(() => OffsetStitchesForStartInGradingView);
                    break;
                }
                case SingleShapeProperties.BaseShapeElement:
                {
                    // Keeps the element view models in step with the shape's base element. When
                    // the base is cleared, its view model is found by ShapeElementType.Base and
                    // removed.
                    if (SingleShape.BaseShapeElement == null)
                    {
                        var itmRem = ShapeElementCollection.FirstOrDefault(itm => itm.ShapeElementType == ShapeElementType.Base);
                        if (itmRem != null)
                        {
                            RemoveShapeElement(itmRem.ShapeElement);
                        }
                    }
                    else if (ShapeElementCollection.All(itm => itm.ShapeElement != SingleShape.BaseShapeElement))
                    {
                        // A new base element is wrapped only if no view model already holds it, as
                        // AddShapeElement would also check.
                        AddShapeElement(SingleShape.BaseShapeElement);
                    }

                    break;
                }
            }

            // Fires for every change argument, handled above or not, after all notifications have
            // been raised.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }

        private void AddShapeElement(IShapeElement newShapeElement)
        {
            // The check is by reference, so an element that is already wrapped gets no second view
            // model.
            if (ShapeElementCollection.All(itm => itm.ShapeElement != newShapeElement))
            {
                var newShapeElementViewModel = new ShapeElementViewModel(this, newShapeElement);
                // The shape line table may still be null while elements are wrapped; the
                // constructor hands it to all elements after this step.
                if (this.TableShapeLineViewModel != null)
                {
                    newShapeElementViewModel.UseTableShapeLineViewModel(this.TableShapeLineViewModel);
                }
                Factory.AddSyncToUiThread(ShapeElementCollection, newShapeElementViewModel);
            }
        }

        /// <inheritdoc/>
        public void RemoveAdditionalShapeElement(IShapeElement shapeElement) => SingleShape.RemoveAdditionalShapeElement(shapeElement);

        /// <inheritdoc/>
        public bool IsUsing(IPatternElementData patternElement) => SingleShape.IsUsing(patternElement);

        /// <inheritdoc />
        public void Dispose()
        {
            // Runs the disposing branch and skips finalization for this instance.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public override void Cleanup()
        {
            // Detaches from the mark table first, so mark events during teardown no longer touch
            // the free list. Child view models are then cleaned, the shape's events are unhooked,
            // and base.Cleanup runs last.
            this.TableShapeMarkViewModel.Items.RemoveCollectionChanged(OnShapeMarkCollectionChanged);
            singleShapeMetaDataViewModel?.Cleanup();
            MyShapeElements.ForEach(itm => itm.Cleanup());
            startDataRefViewModel?.Cleanup();
            SingleShape.Changed -= OnSingleShapeChanged;
            SingleShape.ShapeElementsCollectionChanged -= OnShapeElementCollectionChanged;
            base.Cleanup();
        }

        /// <inheritdoc />
        public override void OnLanguageChanged()
        {
            // Passes the language change to the child view models, including the two table view
            // models through their concrete types. View models that were never created are
            // skipped.
            singleShapeMetaDataViewModel?.OnLanguageChanged();
            MyShapeElements.ForEach(itm => itm.OnLanguageChanged());
            ((TableShapeLineViewModel)TableShapeLineViewModel).OnLanguageChanged();
            ((TableShapeMarkViewModel)TableShapeMarkViewModel).OnLanguageChanged();
            startDataRefViewModel?.OnLanguageChanged();
            base.OnLanguageChanged();
        }

        /// <inheritdoc />
        public override string ToString() => DebuggerDisplay;

        /// <summary>
        /// Finds the shape line whose mark collection contains the given mark. Returns null when no
        /// line holds it, as CanBeNull states.
        /// </summary>
        [CanBeNull]
        internal ITableItemShapeLineViewModel GetShapeLineItemViewModel(TableItemShapeMarkViewModel tableItemShapeMarkViewModel) => this.TableShapeLineViewModel.Items.FirstOrDefault(itm => itm.TableItemShapeMarkCollection.Contains(tableItemShapeMarkViewModel));

        /// <summary>
        /// Set the initial info.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }

        private void UpdateStitchDensity(double x, double y)
        {
            // In Lines mode the write is delayed. Example: setting X to 5 and then to 6 within two
            // seconds cancels the first task during its wait, so only (6, y) reaches the shape. In
            // other modes both values are written at once inside a TransactionUnit.
            if (ShapeInputType == ShapeInputType.Lines)
            {
                // Cancels the pending update, if any, before starting a new one, so at most one
                // delayed write is waiting at a time.
                currentUpdateStitchDensityTokenSource?.Cancel();
                currentUpdateStitchDensityTokenSource = new CancellationTokenSource();
                var currentToken = currentUpdateStitchDensityTokenSource.Token;
                // The token also goes to StartNew, so a task cancelled before it starts never
                // runs.
                Task.Factory.StartNew(() => UpdateStitchDensityAsync(x, y, currentToken), currentToken);
            }
            else
            {
                using (new TransactionUnit(LanvemexTransactionIds.UpdateShapeLineViewModel, true))
                {
                    SingleShape.StitchDensityX = x;
                    SingleShape.StitchDensityY = y;
                }
            }
        }

        private void UpdateStitchDensityAsync(double x, double y, CancellationToken token)
        {
            try
            {
                // Waits two seconds. A cancel during the wait throws OperationCanceledException,
                // which ends the task without writing anything.
                Task.Delay(2000, token).Wait(token);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            // After the delay, both axes are written and the shape lines are recomputed inside one
            // transaction unit, on the background task's thread.
            using (new TransactionUnit(LanvemexTransactionIds.UpdateShapeLineViewModel, true))
            {
                SingleShape.StitchDensityX = x;
                SingleShape.StitchDensityY = y;
                // IShapeLines is resolved from DependencyInjectionFactory and given the shape's
                // shape line reference table. The call blocks with Wait until that work finishes,
                // before the transaction unit closes.
                DependencyInjectionFactory.GetInstance<IShapeLines>().UpdateStitchDensityAsync(SingleShape, SingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine)).Wait();
            }
        }

        /// <summary>
        /// The thickness the shape's lines are drawn with, kept as set.
        /// </summary>
        public double StrokeThickness { get; set; }

        /// <summary>
        /// The view model of the pattern element being edited in the shape, kept as set.
        /// </summary>
        public IEditingPatternElementViewModel EditingPatternElementViewModel { get; set; }

        /// <summary>
        /// The single shape's reference line, kept as set.
        /// </summary>
        public ITableItemShapeLineViewModel ReferenceLine { get; set; }

        /// <summary>
        /// The vision values of the shape, kept as set; a new shape has no margins set.
        /// </summary>
        public int RowsToSkip { get; set; }

        /// <summary>
        /// A plain stored value, like the three properties after it; no other member of this class
        /// reads or writes them.
        /// </summary>
        public double TotalYMax { get; set; }

        public double CurrentGradingYPosition { get; set; }

        public double GradingSize { get; set; }

        public int SettingsCourseSize { get; set; }

        /// <summary>
        /// One ShapeMargins instance is created with the view model. The getter always returns that
        /// same object, so callers change its contents rather than replace it.
        /// </summary>
        public ShapeMargins Margins { get; } = new ShapeMargins();
    }
}
