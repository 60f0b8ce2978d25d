using System.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
	/// <summary>
	/// The shape line table: the lines of a shape element (the shape line editor) or one main line
	/// with its sub lines (TELROZO), one row each, kept in step with the line collections they come
	/// from. Its commands insert main and sub lines and fix the factors of the selected cells.
	/// </summary>
	public partial class TableShapeLineControlViewModel : ViewModelBase
	{
		private readonly WeakEvent selectedShapeLineChangedWeakEvent = new WeakEvent();
		private TableItemShapeLineWrapperViewModel selectedItem;
		private LineSideFilter sideFilter = LineSideFilter.LeftAndRightSides;
		private bool isSyncingWithSource;

		/// <summary>
		/// The shape line editor's table: every line of the element.
		/// </summary>
		public TableShapeLineControlViewModel(IShapeDataViewModel shapeDataViewModel, ISingleShapeViewModel singleShapeViewModel, IShapeElementViewModel shapeElementViewModel)
		{
			this.ShapeDataViewModel = shapeDataViewModel;
			this.SingleShapeViewModel = singleShapeViewModel;
			this.SingleShapeViewModel.ItemChanged += this.OnSingleShapeViewModelChanged;
			this.Init();
			this.SetParentShapeElement(shapeElementViewModel);
		}

		/// <summary>
		/// TELROZO's table: one main line and its sub lines.
		/// </summary>
		public TableShapeLineControlViewModel(IShapeDataViewModel shapeDataViewModel, ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel)
		{
			this.IsTelrozo = true;
			this.ShapeDataViewModel = shapeDataViewModel;
			this.SingleShapeViewModel = singleShapeViewModel;
			this.SingleShapeViewModel.ItemChanged += this.OnSingleShapeViewModelChanged;
			this.MainShapeLine = tableItemShapeLineViewModel;
			this.ShapeElementViewModel = this.SingleShapeViewModel.ShapeElementViewModelCollection.FirstOrDefault(itm => itm.TableItemShapeLineCollection.Contains(this.MainShapeLine));
			this.Init();
			ReadOnlyObservableCollectionHelper.AddCollectionChanged(this.MainShapeLine.SubTableItemShapeLineCollection, this.OnSourceItemsCollectionChanged);
			this.OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.MainShapeLine));
			this.OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.MainShapeLine.SubTableItemShapeLineCollection));
			this.UpdateGroupInformation();
			this.ShapeLineItems.CollectionChanged += this.OnItemsCollectionChanged;
		}

		public bool IsTelrozo { get; }

		public IShapeDataViewModel ShapeDataViewModel { get; }

		public ISingleShapeViewModel SingleShapeViewModel { get; private set; }

		public IShapeElementViewModel ShapeElementViewModel { get; private set; }

		/// <summary>
		/// The main line whose sub lines TELROZO's table shows.
		/// </summary>
		public ITableItemShapeLineViewModel MainShapeLine { get; private set; }

		public ObservableCollection<TableItemShapeLineWrapperViewModel> ShapeLineItems { get; } = new ObservableCollection<TableItemShapeLineWrapperViewModel>();

		/// <summary>
		/// The rows shown: those the side filter and the main lines' sub line toggles let through,
		/// in the order of the lines' keys.
		/// </summary>
		public ListCollectionView ShapeLineItemsView { get; private set; }

		public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; private set; }

		public IValueRangesDistributor ValueRanges { get; } = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

		public IShapeLines ShapeLinesBusiness { get; } = DependencyInjectionFactory.GetInstance<IShapeLines>();

		/// <summary>
		/// The grid of the view, whose selected cells the factor commands read.
		/// </summary>
		public object DataGrid { get; set; }

		/// <summary>
		/// The side whose lines are shown; a new main line goes to the right half when it names the
		/// right side.
		/// </summary>
		public LineSideFilter SideFilter
		{
			get { return this.sideFilter; }
			set
			{
				if (this.sideFilter != value)
				{
					this.sideFilter = value;
					this.OnAutoPropertyChanged();
					this.UpdateGroupInformation();
				}
			}
		}

		/// <summary>
		/// Whether a new main line is inserted mirrored: the element's lines are mirrored.
		/// </summary>
		public bool IsMirrored => this.ShapeElementViewModel != null && this.ShapeElementViewModel.ShapeElement.MirrorType != ShapeMirrorType.NotMirrored;

		public TableItemShapeLineWrapperViewModel SelectedItem
		{
			get { return this.selectedItem; }
			set
			{
				if (this.selectedItem != value)
				{
					this.selectedItem = value;
					this.OnAutoPropertyChanged();
					this.selectedShapeLineChangedWeakEvent.FireEvent(this, new EventArgs<ITableItemShapeLineViewModel>(value?.ItemViewModel));
				}
			}
		}

		/// <summary>
		/// The clipboard format of copied shape lines.
		/// </summary>
		internal string CopyPasteFormatString
		{
			get { return "Table_ShapeLine"; }
		}

		public ICommand InsertMainLineBeforeCommand => new ActionCommand(() => this.InsertMainShapeLine(false), _ => !this.IsTelrozo);

		public ICommand InsertMainLineAfterCommand => new ActionCommand(() => this.InsertMainShapeLine(true), _ => !this.IsTelrozo);

		public ICommand InsertSubLineBeforeCommand => new ActionCommand(() => this.InsertSubShapeLine(false), _ => this.IsOnlyOneLineSelected);

		public ICommand InsertSubLineAfterCommand => new ActionCommand(() => this.InsertSubShapeLine(true), _ => this.IsOnlyOneLineSelected);

		public ICommand SetFactorFixedCommand => new ActionCommand(() => this.SetFactorFixedInSelectedCells(true), _ => this.ShapeLineItems.Any());

		public ICommand SetFactorFreeCommand => new ActionCommand(() => this.SetFactorFixedInSelectedCells(false), _ => this.ShapeLineItems.Any());

		/// <summary>
		/// The shape line editor shows the lines of another element.
		/// </summary>
		public void SetParentShapeElement(IShapeElementViewModel shapeElementViewModel)
		{
			this.ShapeLineItems.CollectionChanged -= this.OnItemsCollectionChanged;
			if (this.ShapeElementViewModel != null)
			{
				ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(this.ShapeElementViewModel.TableItemShapeLineCollection, this.OnSourceItemsCollectionChanged);
				this.OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, this.ShapeElementViewModel.TableItemShapeLineCollection.ToList()));
			}

			this.ShapeElementViewModel = shapeElementViewModel;
			if (this.ShapeElementViewModel != null)
			{
				ReadOnlyObservableCollectionHelper.AddCollectionChanged(this.ShapeElementViewModel.TableItemShapeLineCollection, this.OnSourceItemsCollectionChanged);
				this.OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.ShapeElementViewModel.TableItemShapeLineCollection.ToList()));
			}

			this.OnPropertyChanged(() => this.IsMirrored);
			this.UpdateGroupInformation();
			this.ShapeLineItems.CollectionChanged += this.OnItemsCollectionChanged;
		}

		/// <summary>
		/// Shows the rows that the side filter and their main line's sub line toggle let through.
		/// </summary>
		internal void UpdateGroupInformation()
		{
			foreach (TableItemShapeLineWrapperViewModel item in this.ShapeLineItems)
			{
				LineLocation location = (item.ItemViewModel.IsMainLine ? item.ItemViewModel : item.ItemViewModel.GetMainLine() ?? item.ItemViewModel).LineLocationForMainLine;
				bool isOnShownSide = location == LineLocation.RightHalf || location == LineLocation.RightElement
					? this.SideFilter.HasFlag(LineSideFilter.RightSide)
					: this.SideFilter.HasFlag(LineSideFilter.LeftSide);
				TableItemShapeLineWrapperViewModel mainRow = item.ItemViewModel.IsSubLine
					? this.ShapeLineItems.FirstOrDefault(itm => itm.ItemViewModel == item.ItemViewModel.GetMainLine())
					: null;
				item.IsVisible = isOnShownSide && (mainRow == null || mainRow.IsShownSubItems);
			}

			this.ShapeLineItemsView?.Refresh();
		}

		public override void Cleanup()
		{
			this.ShapeLineItems.CollectionChanged -= this.OnItemsCollectionChanged;
			this.SingleShapeViewModel.ItemChanged -= this.OnSingleShapeViewModelChanged;
			if (this.IsTelrozo)
			{
				ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(this.MainShapeLine.SubTableItemShapeLineCollection, this.OnSourceItemsCollectionChanged);
			}
			else if (this.ShapeElementViewModel != null)
			{
				ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(this.ShapeElementViewModel.TableItemShapeLineCollection, this.OnSourceItemsCollectionChanged);
			}

			foreach (TableItemShapeLineWrapperViewModel item in this.ShapeLineItems)
			{
				item.Cleanup();
			}

			this.ShapeLineItems.Clear();
			base.Cleanup();
		}

		private void Init()
		{
			this.ShapeLineItemsView = new ListCollectionView(this.ShapeLineItems)
			{
				Filter = this.CollectionViewFilter,
				CustomSort = Comparer<TableItemShapeLineWrapperViewModel>.Create(this.CompareItems),
			};
			this.CreateColumns();
		}

		/// <summary>
		/// Adds a row for each line added to the source collection and drops the row of each line
		/// removed from it.
		/// </summary>
		private void OnSourceItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.isSyncingWithSource = true;
			try
			{
				this.SyncWithSource(e);
			}
			finally
			{
				this.isSyncingWithSource = false;
			}

			this.UpdateGroupInformation();
		}

		private void SyncWithSource(NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				this.ShapeLineItems.Clear();
				IEnumerable<ITableItemShapeLineViewModel> lines = this.IsTelrozo
					? new[] { this.MainShapeLine }.Concat(this.MainShapeLine.SubTableItemShapeLineCollection)
					: this.ShapeElementViewModel.TableItemShapeLineCollection;
				foreach (ITableItemShapeLineViewModel line in lines)
				{
					this.ShapeLineItems.Add(new TableItemShapeLineWrapperViewModel(this, line));
				}

				return;
			}

			if (e.OldItems != null)
			{
				foreach (ITableItemShapeLineViewModel line in e.OldItems.OfType<ITableItemShapeLineViewModel>())
				{
					TableItemShapeLineWrapperViewModel row = this.ShapeLineItems.FirstOrDefault(itm => itm.ItemViewModel == line);
					if (row != null)
					{
						this.ShapeLineItems.Remove(row);
						row.Cleanup();
					}
				}
			}

			if (e.NewItems != null)
			{
				foreach (ITableItemShapeLineViewModel line in e.NewItems.OfType<ITableItemShapeLineViewModel>())
				{
					if (this.ShapeLineItems.All(itm => itm.ItemViewModel != line))
					{
						this.ShapeLineItems.Add(new TableItemShapeLineWrapperViewModel(this, line));
					}
				}
			}
		}

		/// <summary>
		/// Rows the grid deletes remove their lines from the shape line table in one transaction.
		/// </summary>
		private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (this.isSyncingWithSource || e.Action != NotifyCollectionChangedAction.Remove || e.OldItems == null)
			{
				return;
			}

			List<Key16> keys = e.OldItems.OfType<TableItemShapeLineWrapperViewModel>().Select(itm => itm.ItemViewModel.Key).ToList();
			ISingleShape singleShape = this.SingleShapeViewModel.SingleShape;
			ITableRefShapeLine tableRefShapeLine = singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
			using (new TransactionUnit(TransactionId.Table_ShapeLine_ItemsRemoved, true))
			{
				this.ShapeLinesBusiness.RemoveLines(singleShape, this.ShapeElementViewModel.ShapeElement, tableRefShapeLine, keys);
			}
		}

		/// <summary>
		/// A change of the single shape (its input type, unit, ...) changes what the rows show.
		/// </summary>
		private void OnSingleShapeViewModelChanged(object sender, EventArgs<SingleShapeProperties> e)
		{
			foreach (TableItemShapeLineWrapperViewModel item in this.ShapeLineItems)
			{
				item.OnSingleShapeChanged();
			}
		}
	}
}
