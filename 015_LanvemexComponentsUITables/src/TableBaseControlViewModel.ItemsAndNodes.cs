/*
 * Keeps the flat row list of a node-based table grid in step with its table view model, and
 * carries the grid's commands. Each data item becomes one main wrapper row plus one region wrapper
 * row for each further node. InternalItems holds all of them; it is filled from changes to
 * TableBaseViewModel.Items and from the region-node callbacks, and removals made in the grid flow
 * back to the data. Copy and paste move rows through the clipboard as XML, drag and drop renumbers
 * sort indexes inside a transaction, and the global-status methods write data items into
 * GlobalStatus.DrawingAttributes and mirror the result onto the wrappers' flags. Derived classes
 * supply the columns, the visible rows, wrapper creation and the paste copy steps.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.Tables
{
	public abstract partial class TableBaseControlViewModel<TDataTable, TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel, TWrapperItem> : TableBaseControlViewModel<TDataTableItem>
		where TDataTable : ITableRefBase<TDataTableItem>
		where TDataTableItem : ITableItemRefParameterBase
		where TItemViewModel : ITableItemRefParameterBaseViewModel<TDataTableItem, TNodeViewModel, TDataNode>
		where TDataNode : ITableItemRefNodeBase
		where TNodeViewModel : ITableItemNodeBaseViewModel<TDataNode>
		where TWrapperItem : TableItemBaseWrapperViewModel<TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel>
	{
		#region internalItems

		internal readonly TWrapperItem DummyItem;


		static TableBaseControlViewModel()
		{
		}

		#endregion

		#region construtor

		protected TableBaseControlViewModel(ITableRefParameterBaseViewModel<TDataTable, TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel> tableBaseViewModel)
		{
			// init data
			TableBaseViewModel = tableBaseViewModel;
			// Subscribing here means every item added to or removed from the table view model is
			// mirrored into InternalItems by OnTableBaseItemsChanged, for the lifetime of this
			// view model.
			ReadOnlyObservableCollectionHelper.AddCollectionChanged<TItemViewModel>(TableBaseViewModel.Items, this.OnTableBaseItemsChanged);

			// init commands
			CopyCommand = new ActionCommand<IList>(this.OnCopyCommandExecute, this.OnCopyCommandCanExecute);
			PasteCommand = new ActionCommand<IList>(this.OnPasteCommandExecute, this.OnPasteCommandCanExecute);
			PasteAsNewItemCommand = new ActionCommand(this.OnPasteAsNewItemCommandExecute, this.OnPasteAsNewItemCommandCanExecute);
			AddItemCommand = new ActionCommand(this.OnAddItemCommandExecute, this.OnAddItemCommandCanExecute);
			AddRegionItemCommand = new ActionCommand<CreateRegionValue>(this.OnAddRegionItemCommandExecute, this.OnAddRegionItemCommandCanExecute);
			RemoveItemCommand = new ActionCommand<IList>(this.OnRemoveItemCommandExecute, this.OnRemoveItemCommandCanExecute);
			ShowAllSubItemsCommand = new ActionCommand(this.OnShowAllSubItemsCommandExecute);
			HideAllSubItemsCommand = new ActionCommand(this.OnHideAllSubItemsCommandExecute);
			DragDropRowCommand = new ActionCommand<DropParameter>(this.OnDragDropRowCommandExecute);

			// The collection is created after the commands and before its own handler is attached,
			// so OnItemsCollectionChanged only sees changes made after construction.
			InternalItems = new ObservableCollection<TWrapperItem>();
			InternalItems.CollectionChanged += this.OnItemsCollectionChanged;

			// init columns
			ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

		}

		#endregion

		#region IActionItemViewModel implementation

		public ActionCommand AddItemCommand { get; }

		public ActionCommand<CreateRegionValue> AddRegionItemCommand { get; }

		public ActionCommand<IList> RemoveItemCommand { get; }

		public ActionCommand ShowAllSubItemsCommand { get; }

		public ActionCommand HideAllSubItemsCommand { get; }

		public ActionCommand<DropParameter> DragDropRowCommand { get; }

		#endregion

		#region items

		public ObservableCollection<TWrapperItem> InternalItems { get; }

		public ITableRefParameterBaseViewModel<TDataTable, TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel> TableBaseViewModel { get; }

		#endregion

		#region columns

		/// <summary>
		/// Filtered again on every read, so a column whose IsAvailableInHeaderContextMenu changes
		/// shows up the next time the menu enumerates this.
		/// </summary>
		public IEnumerable<NewColumnPropertyWrapper> ColumnsAvaibleInContextMenu => ColumnsSource.Where(itm => itm.ColumnProperties.IsAvailableInHeaderContextMenu);
		#endregion

		#region ValueRanges Properties

		/// <summary>
		/// Resolved from the dependency injection factory on each read rather than held in a field.
		/// </summary>
		public IValueRangesDistributor ValueRanges => DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

		#endregion

		#region write Access Is Avaible

		/// <summary>
		/// Evaluated on each access, so a change in granted rights is picked up the next time the
		/// binding reads it.
		/// </summary>
		public bool IsKeyColumnShown => AccessSecurity.IsRightGranted(SecurityRights.ShowParameterTableKeys);

		public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; }

		#endregion

		#region ICutCopyPasteViewModel implementation

		public ActionCommand<IList> CopyCommand { get; }

		public ActionCommand<IList> PasteCommand { get; }

		public ActionCommand PasteAsNewItemCommand { get; }

		#endregion

		#region internal Methods

		internal override TableKind GetTableKind()
		{
			return TableBaseViewModel.TableKind;
		}

		internal bool IsItemInGlobalStatus(TWrapperItem wrapperItem)
		{
			// The table kind maps to the front drawing attribute kind only; rear entries are not
			// consulted here.
			var drawingAttributeKind = GlobalStatus.GetDrawingAttributeKind(TableBaseViewModel.TableKind);
			GlobalStatus.DrawingAttributes.TryGetValue(drawingAttributeKind, out object drawingAttribute);

			// True only when the stored attribute is a single table item that equals this row's
			// data item; a stored list, such as the one written for the counter tube guide kind,
			// never matches.
			return drawingAttribute is ITableItemRefBase && wrapperItem.ItemViewModel.DataItem.Equals(drawingAttribute);
		}

		public void OnAddRegionItems(TWrapperItem wrapperItem, IList newItems)
		{
			// Only entries that are node view models of the expected type are kept; any other
			// objects in the list are silently skipped.
			OnAddRegionItems(wrapperItem, newItems.OfType<TNodeViewModel>().ToList());
		}

		/// <summary>
		/// Appends one region wrapper per new node at the end of InternalItems; placing it under
		/// its main row is left to the view's visible ordering.
		/// </summary>
		internal void OnAddRegionItems(TWrapperItem wrapperItem, List<TNodeViewModel> newItems)
		{
			foreach (TNodeViewModel nodeViewModel in newItems)
			{
				TWrapperItem newItemToAdd = OnItemAdded(wrapperItem.ItemViewModel, nodeViewModel);
				InternalItems.Add(newItemToAdd);
			}
		}

		internal virtual void OnItemsRemoved(List<TItemViewModel> itemsToRemove)
		{
			foreach (TItemViewModel itemToRemove in itemsToRemove)
			{
				// The ToList snapshot is needed because removing from InternalItems while
				// enumerating the Where over it would invalidate the enumerator; it matches the
				// main row and every region row of the item.
				foreach (TWrapperItem itm in InternalItems.Where(itm => itm.ItemViewModel.Equals(itemToRemove)).ToList())
				{
					InternalItems.Remove(itm);
					// Cleanup runs only after the wrapper has left the collection, so collection
					// handlers still see an intact wrapper.
					itm.Cleanup();
				}
			}
		}

		internal void OnRemoveRegionItems(TWrapperItem wrapperItem, List<TNodeViewModel> oldItems)
		{
			// get all over the wrapper of this node
			foreach (TNodeViewModel nodeViewModel in oldItems)
			{
				// Only the first wrapper showing this node is removed; a node with no wrapper is
				// ignored.
				TWrapperItem itemToRemove = InternalItems.FirstOrDefault(itm => itm.CurrentNodeViewModel.Equals(nodeViewModel));
				if (itemToRemove != null)
				{
					InternalItems.Remove(itemToRemove);
					itemToRemove.Cleanup();
				}
			}
		}

		internal void OnTableBaseItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:

					// For each new item a free dummy row, a wrapper whose ItemViewModel is null,
					// is reused if there is one; otherwise a fresh wrapper is built from the
					// item's main node.
					foreach (TItemViewModel newItem in e.NewItems.OfType<TItemViewModel>())
					{
						bool haveDummy = InternalItems.Any(itm => itm.ItemViewModel == null);
						TWrapperItem newWrapper;
						if (haveDummy)
						{
							newWrapper = InternalItems.First(itm => itm.ItemViewModel == null);
							// Filling the dummy in place keeps the row the user just started in
							// the grid, and SetParentToItem then links it to the new item.
							newWrapper.SetNewItem(newItem);
							SetParentToItem(newWrapper);
						}
						else
						{
							newWrapper = OnItemAdded(newItem, newItem.MainNodeViewModel);
						}

						// A reused dummy is already in InternalItems, so only a freshly created
						// wrapper is appended.
						if (!haveDummy)
						{
							InternalItems.Add(newWrapper);
						}

						// add region items to item
						this.AddRegionItems(newWrapper);
					}
					break;

				case NotifyCollectionChangedAction.Remove:

					// Replace, Move and Reset actions fall through this switch and leave
					// InternalItems unchanged.
					OnItemsRemoved(e.OldItems.OfType<TItemViewModel>().ToList());
					break;
			}
		}

		internal void ReorderItems(TWrapperItem wrapperItem, int newSortIndex)
		{
			// The target is looked up among visible rows by sort index; if no visible row has
			// newSortIndex, nothing is moved.
			TWrapperItem dropTarget = GetVisibleItems().FirstOrDefault(itm => (int)itm.SortIndex == newSortIndex);

			if (dropTarget != null)
			{
				OnDragDropRowCommandExecute(new DropParameter(wrapperItem, dropTarget));
			}
		}

		internal void SetItemToGlobalStatus(TWrapperItem wrapperItem)
		{
			// The flag is raised for the whole update and cleared only after
			// SyncGlobalStatusToItems has run.
			IgnoreGlobalStatusChange = true;

			var globalDrawingAttributeKindFront = GlobalStatus.GetDrawingAttributeKind(TableBaseViewModel.TableKind);
			var globalDrawingAttributeKindRear = GetDrawingAttributeRearKind();

			// Ctrl with a table whose rear kind equals its front kind adds to the selection
			// instead of replacing it.
			if (Keyboard.Modifiers == ModifierKeys.Control &&
				globalDrawingAttributeKindFront == globalDrawingAttributeKindRear)
			{
				SetItemToGlobalStatusAdditive(wrapperItem);
			}
			else if (globalDrawingAttributeKindFront == DrawingAttributeKind.ConnectionMachine1hCounterTubeGuide)
			{
				// For this kind the value is stored as a one-element list of data items instead of
				// a single item.
				List<TDataTableItem> wrapperList =
					new List<TDataTableItem>()
					{
						wrapperItem.ItemViewModel.DataItem
					};
				GlobalStatus.DrawingAttributes.Add(globalDrawingAttributeKindFront, wrapperList);
			}
			else if (globalDrawingAttributeKindFront == globalDrawingAttributeKindRear)
			{
				GlobalStatus.DrawingAttributes.Add(globalDrawingAttributeKindFront, wrapperItem.ItemViewModel.DataItem);
			}
			else
			{
				// Tables with a separate rear kind write front and rear independently, following
				// the wrapper's current front and rear flags; a wrapper with neither flag writes
				// nothing.
				if (wrapperItem.IsInGlobalStatusFront)
				{
					GlobalStatus.DrawingAttributes.Add(globalDrawingAttributeKindFront, wrapperItem.ItemViewModel.DataItem);
				}

				if (wrapperItem.IsInGlobalStatusRear)
				{
					// The same local is reused to hold the rear kind for the second write.
					globalDrawingAttributeKindFront = this.GetDrawingAttributeRearKind();
					GlobalStatus.DrawingAttributes.Add(globalDrawingAttributeKindFront, wrapperItem.ItemViewModel.DataItem);
				}
			}

			this.SyncGlobalStatusToItems();

			IgnoreGlobalStatusChange = false;
		}

		internal void SetItemToGlobalStatusAdditive(TWrapperItem wrapperItem)
		{
			// Collects the data items of all rows already flagged as in global status and appends
			// the clicked one.
			var itemsInGlobalStatus = InternalItems.Where(itm => itm.IsInGlobalStatus).Select(itm => itm.ItemViewModel.DataItem).ToList();
			itemsInGlobalStatus.Add(wrapperItem.ItemViewModel.DataItem);
			var drawingAttributeKind = GlobalStatus.GetDrawingAttributeKind(TableBaseViewModel.TableKind);
			switch (TableBaseViewModel.TableKind)
			{
				// Only upper corrugation tables store the whole accumulated list; every other kind
				// stores just the clicked item, replacing the selection.
				case TableKind.UpperCorrugation:
					GlobalStatus.DrawingAttributes.Add(drawingAttributeKind, itemsInGlobalStatus);
					return;
				default:
					GlobalStatus.DrawingAttributes.Add(drawingAttributeKind, wrapperItem.ItemViewModel.DataItem);
					return;
			}
		}

		internal void SetItemToGlobalStatusRear(TWrapperItem wrapperItem)
		{
			var tableKind = this.TableBaseViewModel.TableKind;
			DrawingAttributeKind globalDrawingAttributeKindRear = GetDrawingAttributeRearKind();
			GlobalStatus.DrawingAttributes.Add(globalDrawingAttributeKindRear, wrapperItem.ItemViewModel.DataItem);
		}

		internal void SetItemToGlobalStatusRearAdditive(TWrapperItem wrapperItem)
		{
			var tableKind = this.TableBaseViewModel.TableKind;
			DrawingAttributeKind globalDrawingAttributeKindRear = GetDrawingAttributeRearKind();
			// AddAdditive is used here, where SetItemToGlobalStatusRear uses Add.
			GlobalStatus.DrawingAttributes.AddAdditive(globalDrawingAttributeKindRear, wrapperItem.ItemViewModel.DataItem);
		}

		#endregion

		#region Methods

		protected virtual void OnAddItemCommandExecute()
		{
			// Only the data side is changed here; the new row appears through
			// OnTableBaseItemsChanged when the table view model raises its Items change.
			var newDataItem = TableBaseViewModel.CreateItem();
			TableBaseViewModel.AddItem(newDataItem);
		}

		protected virtual bool OnRemoveItemCommandCanExecute(IList items)
		{
			// A selection made up only of dummy rows, or of objects that are not wrappers, cannot
			// be removed.
			return items.OfType<TWrapperItem>().Any(itm => itm.ItemViewModel != null);
		}

		protected virtual IList PreviewDeleteItems(IList inputItemsToDelete, bool showDialog)
		{
			var selectedItems = inputItemsToDelete.OfType<TWrapperItem>().ToList();

			// Main rows are ordered before region rows; a selection of region R1, main M1 and
			// region R2 returns M1, R1, R2, and wrappers of any other type are dropped.
			var itemsToDelete = selectedItems.Where(itm => itm.IsMainItem).ToList();
			itemsToDelete.AddRange(selectedItems.Where(itm => itm.IsRegionItem));

			return itemsToDelete;
		}

		protected override void ResetGlobalStatus()
		{
			foreach (TWrapperItem wrapperItem in this.InternalItems)
			{
				// Clears the single flag and both front and rear flags on every row.
				wrapperItem.SetIsInGlobalStatus(false);

				wrapperItem.SetIsInGlobalFrontStatus(false);
				wrapperItem.SetIsInGlobalRearStatus(false);
			}
		}

		protected override void UpdateGlobalStatus(TDataTableItem globalStatusContentFront, TDataTableItem globalStatusContentRear)
		{
			foreach (TWrapperItem wrapperItem in this.InternalItems)
			{
				// Each row is compared by data item against both values independently, so one row
				// can be both front and rear.
				var isInGlobalStatusFront = wrapperItem.ItemViewModel.DataItem.Equals(globalStatusContentFront);

				var isInGlobalStatusRear = wrapperItem.ItemViewModel.DataItem.Equals(globalStatusContentRear);

				wrapperItem.SetIsInGlobalFrontStatus(isInGlobalStatusFront);
				wrapperItem.SetIsInGlobalRearStatus(isInGlobalStatusRear);
			}
		}

		protected override void UpdateGlobalStatusFront(TDataTableItem globalStatusContentFront)
		{
			foreach (TWrapperItem wrapperItem in this.InternalItems)
			{
				var isInGlobalStatusFront = wrapperItem.ItemViewModel.DataItem.Equals(globalStatusContentFront);

				wrapperItem.SetIsInGlobalFrontStatus(isInGlobalStatusFront);
			}
		}

		protected override void UpdateGlobalStatusRear(TDataTableItem globalStatusContentRear)
		{
			foreach (TWrapperItem wrapperItem in this.InternalItems)
			{
				var isInGlobalStatusRear = wrapperItem.ItemViewModel.DataItem.Equals(globalStatusContentRear);

				wrapperItem.SetIsInGlobalRearStatus(isInGlobalStatusRear);
			}
		}

		protected override void UpdateGlobalStatus(TDataTableItem globalStatusContentFront)
		{
			foreach (TWrapperItem wrapperItem in this.InternalItems)
			{
				// Only the single global status flag is set here, not the front or rear flags.
				var isInGlobalStatus = wrapperItem.ItemViewModel.DataItem.Equals(globalStatusContentFront);

				wrapperItem.SetIsInGlobalStatus(isInGlobalStatus);
			}
		}

		protected override void UpdateGlobalStatus(IList<TDataTableItem> itemsInGlobalStatus)
		{
			foreach (TWrapperItem wrapperItem in this.InternalItems)
			{
				// A row is flagged when its data item equals any entry of the list; an empty list
				// clears every row.
				bool isInGlobalStatus = itemsInGlobalStatus.Any(itm => wrapperItem.ItemViewModel.DataItem.Equals(itm));
				wrapperItem.SetIsInGlobalStatus(isInGlobalStatus);
			}
		}

		internal abstract void CreateColumns();

		protected abstract void CopyItemToMainItem(TDataTableItem clipboardItem, TWrapperItem wrapperItem);

		protected abstract void CopyItemToRegionItem(TDataTableItem clipboardItem, TWrapperItem wrapperItem, ushort regionKey);

		#endregion

		#region ICutCopyPasteViewModel Implementation

		protected abstract string GetCopyPasteFormat(WrapperType wrapperType);

		protected abstract IList<TWrapperItem> GetVisibleItems();

		protected abstract TWrapperItem OnItemAdded(TItemViewModel newItem, TNodeViewModel currentNode);

		protected abstract void SetParentToItem(TWrapperItem newWrapper);

		/// <summary>
		/// Gives the highest sort index among the visible rows, or 1 when no row is visible; for
		/// visible sort indexes 1, 3 and 2 it returns 3.
		/// </summary>
		internal int GetMaxSortIndex()
		{
			if (GetVisibleItems().Any())
			{
				return GetVisibleItems().Max(itm => (int)itm.SortIndex);

			}

			return 1;
		}

		private void AddRegionItems(TWrapperItem wrapperItem)
		{
			TItemViewModel currentItemViewModel = wrapperItem.ItemViewModel;

			// The main node is skipped because the main wrapper already shows it; every other node
			// of the item gets its own region wrapper appended to InternalItems.
			foreach (TNodeViewModel nodeViewModel in currentItemViewModel.NodeViewModelCollection.Where(itm => !currentItemViewModel.MainNodeViewModel.Equals(itm)).ToList())
			{
				TWrapperItem newItemToAdd = OnItemAdded(wrapperItem.ItemViewModel, nodeViewModel);
				InternalItems.Add(newItemToAdd);
			}
		}

		/// <summary>
		/// Only the stitch length, second stitch length and reclaiming tables have a separate rear attribute kind; for all
		/// other tables rear equals front.
		/// </summary>
		private DrawingAttributeKind GetDrawingAttributeRearKind()
		{
			// Starts from the front kind, so table kinds not listed below return it unchanged.
			var drawingAttributeKind = GlobalStatus.GetDrawingAttributeKind(this.TableBaseViewModel.TableKind);
			switch (this.TableBaseViewModel.TableKind)
			{
				case TableKind.StitchLength:
					drawingAttributeKind = DrawingAttributeKind.StitchLengthRear;
					break;
				case TableKind.StitchLengthSecond:
					drawingAttributeKind = DrawingAttributeKind.StitchLengthSecondRear;
					break;
				case TableKind.Reclaiming:
					drawingAttributeKind = DrawingAttributeKind.ReclaimingRear;
					break;
				default:
					break;
			}
			return drawingAttributeKind;
		}

		private bool OnAddItemCommandCanExecute(object obj) => true;

		private bool OnAddRegionItemCommandCanExecute(CreateRegionValue createRegionValue)
		{
			// Returns true when at least one selected row has no node for the requested region
			// yet; a null value or rows that all have the region give false.
			bool returnValue = false;

			if (createRegionValue != null)
			{
				foreach (TWrapperItem wrapperItem in createRegionValue.Items.OfType<TWrapperItem>())
				{
					if (wrapperItem.ItemViewModel.NodeViewModelCollection.All(node => !node.DesignRegionViewModel.Equals(createRegionValue.DesignRegionViewModel)))
					{
						returnValue = true;
					}
				}
			}
			return returnValue;
		}

		private void OnAddRegionItemCommandExecute(CreateRegionValue createRegionValue)
		{
			// add every value to dataItem
			foreach (TWrapperItem wrapperItem in createRegionValue.Items.OfType<TWrapperItem>())
			{
				// Rows that already have a node for this region are skipped, so running the
				// command twice on the same rows creates no duplicates.
				if (wrapperItem.ItemViewModel.NodeViewModelCollection.All(node => !node.DesignRegionViewModel.Equals(createRegionValue.DesignRegionViewModel)))
				{
					// The node is created from the region's key and then added to the item; no
					// wrapper is added here directly.
					var itemViewModels = wrapperItem.ItemViewModel.CreateNode(createRegionValue.DesignRegionViewModel.Key);
					wrapperItem.ItemViewModel.AddNode(itemViewModels); // for all and not yet created
				}
			}
		}

		private bool OnCopyCommandCanExecute(IList parameter)
		{
			// gets all selected items and checks if the format is allways the same
			var items = parameter.OfType<TWrapperItem>().ToList();
			if (items.Count == 0)
			{
				return false;
			}

			// Mixed selections of main and region rows cannot be copied, because one clipboard
			// format is chosen per wrapper type.
			if (!items.All(itm => itm.Type == WrapperType.MainItem) &&
				!items.All(itm => itm.Type == WrapperType.RegionItem))
			{
				return false;
			}
			return true;
		}

		private void OnCopyCommandExecute(IList parameter)
		{
			// As the tables without nodes copy: the rows as XML in the table's format; region rows
			// also keep the key of their region.
			var items = parameter.OfType<TWrapperItem>().ToList();
			// The first row's type selects the format, which holds because the can-execute check
			// requires all rows to share a type.
			var itemList = new CopyPasteFormat<TDataTableItem>(items.First().Type)
			{
				Items = items.Select(itm => itm.ItemViewModel.DataItem).ToList(),
				CurrentRegionNode = items.Select(itm => itm.CurrentNodeViewModel.RegionKey.Key).ToList()
			};
			XElement xItems = itemList.Save();
			// The XML is stored as a string under the format name for that wrapper type, which is
			// the same format the paste commands look for.
			Clipboard.SetData(this.GetCopyPasteFormat(itemList.WrapperType), xItems.ToString());
		}

		/// <summary>
		/// Moves the source item to the target's position among the visible main items and
		/// numbers their sort indexes 1..n, as the tables without nodes do.
		/// </summary>
		private void OnDragDropRowCommandExecute(DropParameter item)
		{
			// Both sides must be wrappers of this table's type; any other drop parameter is
			// ignored.
			TWrapperItem sourceItem = item.SourceItem as TWrapperItem;
			TWrapperItem targetItem = item.TargetItem as TWrapperItem;

			if (sourceItem != null && targetItem != null)
			{
				// The removal, insertion and renumbering of sort indexes all run inside one
				// Table_ItemChanged transaction.
				using (new TransactionUnit(TransactionId.Table_ItemChanged))
				{
					// Only visible main rows are ordered and renumbered; region rows do not take
					// part.
					List<TItemViewModel> itemViewModels = this.GetVisibleItems().Where(itm => itm.Type == WrapperType.MainItem).Select(itm => itm.ItemViewModel).OrderBy(itm => itm.SortIndex).ToList();

					itemViewModels.Remove(sourceItem.ItemViewModel);

					// The target's old sort index is made zero-based and clamped. With A, B, C, D
					// at 1 to 4 and A dropped on C: A is removed to give B, C, D; the index is
					// min(3 - 1, 3) = 2; inserting gives B, C, A, D, renumbered 1 to 4.
					int targetIndex = Math.Min(targetItem.ItemViewModel.SortIndex - 1, itemViewModels.Count);
					// Guards against a target sort index of 0, which would otherwise give -1.
					targetIndex = Math.Max(0, targetIndex);

					itemViewModels.Insert(targetIndex, sourceItem.ItemViewModel);

					for (ushort i = 0; i < itemViewModels.Count; i++)
					{
						itemViewModels[i].SortIndex = (ushort)(i + 1);
					}
				}
			}
		}

		private void OnPasteAsNewItemCommandExecute()
		{
			// Only the main-item format is accepted; region rows on the clipboard cannot be pasted
			// as new items.
			var itemList = Clipboard.ContainsData(this.GetCopyPasteFormat(WrapperType.MainItem)) ? new CopyPasteFormat<TDataTableItem>(WrapperType.MainItem) : null;

			if (itemList != null)
			{
				var xItems = XElement.Parse((string)Clipboard.GetData(this.GetCopyPasteFormat(WrapperType.MainItem)));
				// If the XML cannot be loaded against the current data table, nothing is pasted.
				if (itemList.Load(xItems, TableBaseViewModel.DataTable))
				{
					using (new TransactionUnit(TransactionId.Table_Paste))
					{
						foreach (TDataTableItem clipboardItem in itemList.Items)
						{
							// Each clipboard item is copied into a new item of the table.
							TDataTableItem newItem = TableBaseViewModel.CreateItem();
							// The clipboard item is copied into a freshly created item before
							// AddItem, so the clipboard objects themselves are not added to the
							// table.
							clipboardItem.CopyTo(newItem, false);
							TableBaseViewModel.AddItem(newItem);
						}
					}
				}
			}
		}

		#region Command Implementation

		private void OnHideAllSubItemsCommandExecute()
		{
			foreach (TWrapperItem wrapperViewModel in this.GetVisibleItems())
			{
				// Only visible rows that have sub rows to show and are currently expanded are
				// collapsed.
				if (wrapperViewModel.HasShowAbleSubItems &&
					wrapperViewModel.IsShownSubItems &&
					wrapperViewModel.IsVisible)
				{
					wrapperViewModel.IsShownSubItems = false;
				}
			}
		}

		private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (TWrapperItem wrapperItem in e.NewItems.OfType<TWrapperItem>())
					{
						// A wrapper added without an item view model is a dummy row from the grid;
						// creating a data item for it lets OnTableBaseItemsChanged fill that same
						// dummy.
						if (wrapperItem.ItemViewModel == null)
						{
							this.OnAddItemCommandExecute();
						}
					}
					break;

				case NotifyCollectionChangedAction.Remove:
					// Rows removed from the grid's collection are passed on to remove their item
					// or node, unless all removed rows were dummies.
					if (this.OnRemoveItemCommandCanExecute(e.OldItems))
					{
						this.OnRemoveItemCommandExecute(e.OldItems);
					}
					break;
			}
		}

		private bool OnPasteAsNewItemCommandCanExecute(object obj)
		{
			return Clipboard.ContainsData(this.GetCopyPasteFormat(WrapperType.MainItem));
		}

		/// <summary>
		/// The paste target must be all main rows or all region rows, and the clipboard must hold
		/// data in the matching format.
		/// </summary>
		private bool OnPasteCommandCanExecute(IList parameter)
		{
			var items = parameter.OfType<TWrapperItem>().ToList();
			if (items.Count == 0)
			{
				return false;
			}

			var isMainItem = items.All(itm => itm.Type == WrapperType.MainItem);
			var isRegionItem = items.All(itm => itm.Type == WrapperType.RegionItem);

			bool isClipboardSameCopyPasteFormat;

			if (isMainItem)
			{
				isClipboardSameCopyPasteFormat = Clipboard.ContainsData(this.GetCopyPasteFormat(WrapperType.MainItem));
			}
			else if (isRegionItem)
			{
				isClipboardSameCopyPasteFormat = Clipboard.ContainsData(this.GetCopyPasteFormat(WrapperType.RegionItem));
			}
			else
			{
				isClipboardSameCopyPasteFormat = false;
			}

			return isClipboardSameCopyPasteFormat;
		}

		private void OnPasteCommandExecute(IList parameter)
		{
			var items = parameter.OfType<TWrapperItem>().ToList();

			CopyPasteFormat<TDataTableItem> copyPasteItem = new CopyPasteFormat<TDataTableItem>(items.First().Type);
			// The format is picked from the first target row's type; the can-execute check ensures
			// all targets share it.
			XElement xml = XElement.Parse(Clipboard.GetData(this.GetCopyPasteFormat(copyPasteItem.WrapperType)) as string);
			bool loadSucceed = copyPasteItem.Load(xml, TableBaseViewModel.DataTable);
			if (loadSucceed)
			{
				using (new TransactionUnit(TransactionId.Table_Paste))
				{
					var pasteCount = 0;
					foreach (TWrapperItem wrapperItem in items)
					{
						// Clipboard items are handed out in turn and wrap around; two clipboard
						// items pasted onto five rows use items 0, 1, 0, 1, 0, and a single item
						// goes to every row.
						var clipboardItem = copyPasteItem.Items[pasteCount];
						switch (copyPasteItem.WrapperType)
						{
							case WrapperType.MainItem:
								this.CopyItemToMainItem(clipboardItem, wrapperItem);
								break;
							case WrapperType.RegionItem:
								// The region key stands at the clipboard item's own index.
								ushort regionKey = copyPasteItem.CurrentRegionNode[pasteCount];
								this.CopyItemToRegionItem(clipboardItem, wrapperItem, regionKey);
								break;
						}
						// After the last clipboard item the counter returns to 0, so it never runs
						// past Items.
						pasteCount = pasteCount + 1 < copyPasteItem.Items.Count ? ++pasteCount : 0;
					}
				}
			}
		}

		private void OnRemoveItemCommandExecute(IList items)
		{
			foreach (TWrapperItem wrapperItem in items.OfType<TWrapperItem>().ToList()) // need ToList because item is remomved by itself
			{
				if (wrapperItem.IsMainItem)
				{
					// Removing a main row removes the whole data item; its region rows go with it
					// through OnItemsRemoved.
					this.TableBaseViewModel.RemoveItem(wrapperItem.ItemViewModel);
				}
				else
				{
					// Removing a region row only removes that node from its item, leaving the main
					// row and other regions.
					wrapperItem.ItemViewModel.RemoveNode(wrapperItem.CurrentNodeViewModel);
				}
			}
		}

		private void OnShowAllSubItemsCommandExecute()
		{
			foreach (TWrapperItem wrapperViewModel in this.GetVisibleItems())
			{
				// Only visible rows with sub rows that are currently collapsed are expanded; rows
				// already shown are left as they are.
				if (wrapperViewModel.HasShowAbleSubItems &&
					wrapperViewModel.IsShownSubItems == false &&
					wrapperViewModel.IsVisible)
				{
					wrapperViewModel.IsShownSubItems = true;
				}
			}
		}

		#endregion

		#endregion
	}
}
