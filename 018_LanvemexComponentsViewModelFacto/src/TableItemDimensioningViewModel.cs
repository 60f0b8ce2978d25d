/*
 * View model for one dimensioning row of a table, wrapping a data item: it reads properties from
 * that item and writes them back only when they change, and mirrors the item's size-specific and
 * concrete dimensioning lists as child view models. The constructor subscribes to three data-item
 * events before building the initial child lists, and Cleanup detaches the same three handlers.
 * Collection events add or remove child view models through Factory's UI-thread helpers.
 * Item-change events become property-change notifications and are re-raised through a weak event.
 * Related fabric piece, formula and measurement view models are found by key in tables reached
 * through the parent chain.
 */
namespace Lanvemex.Components.ViewModelFactory {
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Linq;
	using System.Linq.Expressions;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Components.UI;
	using Lanvemex.ExtensionMethods;

	[DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemDimensioningViewModel : TableItemRefBaseViewModel<TableDimensioningViewModel, ITableItemRefDimensioning>, ITableItemDimensioningViewModel
	{
        /// <summary>
        /// Backs the ItemChanged event; OnTableItemChanged fires it after every data-item change,
        /// whichever property changed.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Mutable backing list, exposed to callers only through the read-only
        /// ConcreteDimensioningCollection built over it in the constructor.
        /// </summary>
        internal AsyncObservableCollection<IConcreteDimensioningViewModel> ConcreteDimensionings { get; } = new AsyncObservableCollection<IConcreteDimensioningViewModel>();

		internal AsyncObservableCollection<ISizeSpecificDimensioningViewModel> SizeSpecificDimensionings { get; } = new AsyncObservableCollection<ISizeSpecificDimensioningViewModel>();
		
		public TableItemDimensioningViewModel(TableDimensioningViewModel parentViewModel, ITableItemRefDimensioning tableDataItem)
			: base(parentViewModel, tableDataItem)
		{
			// Handlers are attached before the initial lists are filled; Cleanup removes these
			// same three.
			DataItem.TableItemChanged += OnTableItemChanged;
			DataItem.SizeSpecificDimensioningDataCollectionChanged += OnSizeSpecificDimensioningCollectionChanged;
			DataItem.ConcreteDimensioningDataCollectionChanged += OnConcreteDimensioningCollectionChanged;
			this.InitSizeSpecificDimensionings();
			this.InitConcreteDimensionings();
			// ReadOnlyObservableCollection wraps the live collection rather than copying it, so
			// later adds and removes made by the event handlers show through the wrapper.
			this.SizeSpecificDimensioningCollection = new ReadOnlyObservableCollection<ISizeSpecificDimensioningViewModel>(this.SizeSpecificDimensionings);
			this.ConcreteDimensioningCollection = new ReadOnlyObservableCollection<IConcreteDimensioningViewModel>(this.ConcreteDimensionings);
		}

		public ReadOnlyObservableCollection<IConcreteDimensioningViewModel> ConcreteDimensioningCollection { get; }
		
		/// <summary>
		/// First throws InvalidOperationException when no entry matches the selected shape size,
		/// including when the collection is empty; the match uses == on the interface references.
		/// </summary>
		public ISizeSpecificDimensioningViewModel CurrentSizeSpecificDimensioningViewModel => this.SizeSpecificDimensioningCollection.First(itm => itm.ShapeSizeViewModel == this.ParentViewModel.ParentViewModel.SelectedShapeSizeViewModel);

		public string DebuggerDisplay => $"{typeof(TableItemDimensioningViewModel).Name} {"Description"} : {this.Description} \t {typeof(ITableItemRefMeasurementOrFormulaBaseViewModel).Name} : {this.MeasurementOrFormulaBaseViewModel}";

		/// <summary>
		/// When no fabric piece matches, the description is just the arrow; the vertical form
		/// carries one extra leading space.
		/// </summary>
		public string Description => this.IsHorizontal ? $"↔   {this.FabricPieceViewModel?.Description}" : $" ↕   {this.FabricPieceViewModel?.Description}";

		public Key16 FabricPieceKey
		{
			get { return this.DataItem.FabricPieceKey;}
			// Writes only on a real change and inside a transaction; this setter raises no
			// notification itself, which comes from OnTableItemChanged when the data item reports
			// the change.
			set { if (!this.FabricPieceKey.Equals(value)) { TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefDimensioningViewModel, () => this.DataItem.FabricPieceKey = value); } }
		}

		/// <summary>
		/// Returns null when no fabric piece in the table has the current key.
		/// </summary>
		public ITableItemFabricPieceViewModel FabricPieceViewModel => 
			this.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.FabricPieceKey));

		public Key16? FormulaKey
		{
			get { return this.DataItem.FormulaKey;}
			// Nullable Equals treats null as equal to null, so assigning null to an already-null
			// key does nothing.
			set { if (!this.FormulaKey.Equals(value)) { TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefDimensioningViewModel, () => this.DataItem.FormulaKey = value); } }
		}

		/// <summary>
		/// Null both when FormulaKey is unset and when no table entry carries that key.
		/// </summary>
		public ITableItemFormulaViewModel FormulaViewModel => this.FormulaKey.HasValue ? this.ParentViewModel.ParentViewModel.TableFormulaViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.FormulaKey.Value)) : null;

		public bool IsDependentOnFormula => this.FormulaKey.HasValue;

		public bool IsDependentOnMeasurement => this.MeasurementKey.HasValue;

		public bool IsHorizontal
		{
			get { return this.DataItem.IsHorizontal;}
			// Unlike the other setters, this raises Description directly, because the IsHorizontal
			// case in OnTableItemChanged raises only IsHorizontal and the arrow would otherwise go
			// stale.
			set { if (this.IsHorizontal != value) { TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefDimensioningViewModel, () => this.DataItem.IsHorizontal = value); this.OnPropertyChanged(() => this.Description); } }
		}

		public Key16? MeasurementKey
		{
			get { return this.DataItem.MeasurementKey;}
			set { if (!this.MeasurementKey.Equals(value)) { TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefDimensioningViewModel, () => this.DataItem.MeasurementKey = value); } }
		}

		/// <summary>
		/// The formula wins when one is found; if FormulaKey is set but matches nothing, the result
		/// falls back to the measurement view model, and is null when neither resolves.
		/// </summary>
		public ITableItemRefMeasurementOrFormulaBaseViewModel MeasurementOrFormulaBaseViewModel => this.FormulaViewModel ?? (ITableItemRefMeasurementOrFormulaBaseViewModel) this.MeasurementViewModel;

		public ITableDimensioningViewModel TableDimensioningViewModel => this.ParentViewModel;

		public event EventHandler<System.EventArgs<TableItemRefDimensioningProperties>> ItemChanged
		{
			add { this.itemChangedUiWeakEvent.Add(value); }
			remove { this.itemChangedUiWeakEvent.Remove(value); }
		}

		public ITableItemMeasurementViewModel MeasurementViewModel => this.MeasurementKey.HasValue ? this.ParentViewModel.ParentViewModel.TableMeasurementViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.MeasurementKey.Value)) : null;

		public IShapeDataViewModel ShapeDataViewModel => this.ParentViewModel.ParentViewModel.ParentViewModel;

		public ReadOnlyObservableCollection<ISizeSpecificDimensioningViewModel> SizeSpecificDimensioningCollection { get; }

		public IConcreteDimensioningData CreateConcreteDimensioningData()
		{
			return this.DataItem.CreateConcreteDimensioningData();
		}

		public ISizeSpecificDimensioningData CreateSizeSpecificDimensioningData()
		{
			return this.DataItem.CreateSizeSpecificDimensioningData();
		}

		public bool RemoveConcreteDimensioningData(IConcreteDimensioningData value)
		{
			return this.DataItem.RemoveConcreteDimensioningData(value);
		}

		public void AddConcreteDimensioningData(IConcreteDimensioningData value)
		{
			this.DataItem.AddConcreteDimensioningData(value);
		}

		public void AddSizeSpecificDimensioningData(ISizeSpecificDimensioningData value)
		{
			this.DataItem.AddSizeSpecificDimensioningData(value);
		}

		public void ClearAllConcreteDimensioningData()
		{
			this.DataItem.ClearAllConcreteDimensioningData();
		}

		public void ClearAllSizeSpecificDimensioningData()
		{
			this.DataItem.ClearAllSizeSpecificDimensioningData();
		}

		public bool RemoveSizeSpecificDimensioningData(ISizeSpecificDimensioningData value)
		{
			return this.DataItem.RemoveSizeSpecificDimensioningData(value);
		}

		public override void Cleanup()
		{
			// Children are cleaned up first, then both collections are cleared through Factory's
			// UI-thread helper, and only then are the data-item handlers detached.
			this.SizeSpecificDimensionings?.ForEach(itm => itm.Cleanup());
			this.ConcreteDimensionings?.ForEach(itm => itm.Cleanup());
			Factory.ClearSyncToUiThread(this.SizeSpecificDimensionings);
			Factory.ClearSyncToUiThread(this.ConcreteDimensionings);
			this.DataItem.TableItemChanged -= this.OnTableItemChanged;
			this.DataItem.SizeSpecificDimensioningDataCollectionChanged -= OnSizeSpecificDimensioningCollectionChanged;
			this.DataItem.ConcreteDimensioningDataCollectionChanged -= OnConcreteDimensioningCollectionChanged;
		}

		public override string ToString()
		{
			return this.DebuggerDisplay;
		}

		private void InitConcreteDimensionings()
		{
			foreach (var item in this.DataItem.ConcreteDimensioningDataCollection)
			{
				// The initial fill adds directly rather than through Factory, since it runs in the
				// constructor before the read-only wrapper exists.
				this.ConcreteDimensionings.Add(new ConcreteDimensioningViewModel(this, item));
			}
		}

		private void InitSizeSpecificDimensionings()
		{
			foreach (var item in this.DataItem.SizeSpecificDimensioningDataCollection)
			{
				this.SizeSpecificDimensionings.Add(new SizeSpecificDimensioningViewModel(this, item));
			}
		}

		/// <summary>
		/// FirstArgument is the kind of change and SecondArgument the affected data object; any
		/// other change kind is ignored.
		/// </summary>
		private void OnConcreteDimensioningCollectionChanged(object sender, System.EventArgs<ConcreteDimensioningDataChangeType, IConcreteDimensioningData> e)
		{
			switch (e.FirstArgument)
			{
				case ConcreteDimensioningDataChangeType.Added:
					Factory.AddSyncToUiThread(this.ConcreteDimensionings, new ConcreteDimensioningViewModel(this, e.SecondArgument));
					break;
				case ConcreteDimensioningDataChangeType.Removed:
					// The matching view model is found by reference to its data object; if none
					// wraps it, the removal is silently skipped.
					var itemToRemove = this.ConcreteDimensionings.FirstOrDefault(itm => itm.ConcreteDimensioningData == e.SecondArgument);
					if (itemToRemove != null)
					{
						// The child view model is taken out of the list before its Cleanup runs.
						Factory.RemoveSyncToUiThread(this.ConcreteDimensionings, itemToRemove);
						((ConcreteDimensioningViewModel)itemToRemove).Cleanup();
					}
					break;
			}
		}

		/// <summary>
		/// Same pattern as the concrete handler: Added wraps the data in a new view model and
		/// Removed finds the wrapper by reference, removes it and cleans it up.
		/// </summary>
		private void OnSizeSpecificDimensioningCollectionChanged(object sender, System.EventArgs<SizeSpecificDimensioningDataChangeType, ISizeSpecificDimensioningData> e)
		{
			switch (e.FirstArgument)
			{
				case SizeSpecificDimensioningDataChangeType.Added:
					Factory.AddSyncToUiThread(this.SizeSpecificDimensionings, new SizeSpecificDimensioningViewModel(this, e.SecondArgument));
					break;
				case SizeSpecificDimensioningDataChangeType.Removed:
					var itemToRemove = this.SizeSpecificDimensionings.FirstOrDefault(itm => itm.SizeSpecificDimensioningData == e.SecondArgument);
					if (itemToRemove != null)
					{
						Factory.RemoveSyncToUiThread(this.SizeSpecificDimensionings, itemToRemove);
						((SizeSpecificDimensioningViewModel)itemToRemove).Cleanup();
					}
					break;
			}
		}

		/// <summary>
		/// Maps each reported data property to notifications, adding those derived from it, such as
		/// IsDependentOnMeasurement and MeasurementViewModel when MeasurementKey changes.
		/// </summary>
		private void OnTableItemChanged(object sender, System.EventArgs<TableItemRefDimensioningProperties> eventArgs)
		{
			switch (eventArgs.Argument)
			{
				case TableItemRefDimensioningProperties.Key:
					this.OnPropertyChanged(() => this.Key);
					break;
				case TableItemRefDimensioningProperties.IsUsed:
					this.OnPropertyChanged(() => this.IsUsed);
					break;
				case TableItemRefDimensioningProperties.IsUsedForSave:
					this.OnPropertyChanged(() => this.IsUsedForSave);
					break;
				case TableItemRefDimensioningProperties.FabricPieceKey:
					this.OnPropertyChanged(() => this.FabricPieceKey);
					this.OnPropertyChanged(()=>this.FabricPieceViewModel);
					break;
				case TableItemRefDimensioningProperties.IsHorizontal:
					this.OnPropertyChanged(() => this.IsHorizontal);
					break;
				case TableItemRefDimensioningProperties.MeasurementKey:
					this.OnPropertyChanged(() => this.MeasurementKey);
					this.OnPropertyChanged(() => this.IsDependentOnMeasurement);
					this.OnPropertyChanged(() => this.MeasurementViewModel);
					break;
				case TableItemRefDimensioningProperties.FormulaKey:
					this.OnPropertyChanged(() => this.FormulaKey);
					this.OnPropertyChanged(() => this.IsDependentOnFormula);
					this.OnPropertyChanged(() => this.FormulaViewModel);
					break;
			}
			// Runs after the switch for every value, including ones with no case above, so
			// ItemChanged subscribers see all changes.
			this.itemChangedUiWeakEvent.FireEvent(this, new System.EventArgs<TableItemRefDimensioningProperties>(eventArgs.Argument));
		}

		/// <summary> Kept as set. </summary>
		public Lanvemex.Components.Data.Key16? CountableOrVirtualStitchesFormulaOrIReference { get; set; }
	}
}
