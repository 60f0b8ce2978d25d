using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;

namespace Lanvemex.Components.UI.Tables
{
	/// <summary>
	/// Base of the tables whose rows wrap the items of one <see cref="ITable"/>. Commands write to
	/// the table only; the rows follow through the table's change messages, which call
	/// <see cref="OnItemAdded"/>, <see cref="OnItemRemoved"/> and <see cref="OnItemKeyChanged"/>.
	/// </summary>
	public abstract class TableDataBaseViewModel<T> : TableBaseViewModel<T>, ITableDataBaseViewModel<T>, IEventAggregatorConsumer<TableDataChangedMessage>
		where T : TableDataBaseItemVM
	{
		private bool isIndexValues = true;

		private bool showSubLines = true;

		protected TableDataBaseViewModel()
		{
			// Tables unsubscribe themselves: in their constructor when they want no change
			// messages, otherwise in their Cleanup.
			EventAggregator.Subscribe(this);
		}

		#region Abstract members

		public abstract bool IsEnabledAddDirectItem { get; }

		public abstract bool IsEnabledAddMainItem { get; }

		public abstract bool IsEnabledAddSpecificSubItem { get; }

		public abstract bool IsEnabledAddSubItem { get; }

		public abstract bool IsEnabledAddYarnCarrier { get; }

		public abstract bool IsEnabledCopyItem { get; }

		public abstract bool IsEnabledCutItem { get; }

		public abstract bool IsEnabledDeleteItem { get; }

		public abstract bool IsEnabledDeleteYarnCarrier { get; }

		public abstract bool IsEnabledPasteAsNewDirectItem { get; }

		public abstract bool IsEnabledPasteAsNewMainItem { get; }

		public abstract bool IsEnabledPasteAsNewSubItem { get; }

		public abstract bool IsEnabledPasteAsNewYarnCarrier { get; }

		public abstract bool IsEnabledPasteContentOfItem { get; }

		public abstract TableKind TableKind { get; }

		/// <summary>
		/// Builds the row for an item the table has just received.
		/// </summary>
		protected abstract void OnItemAdded(Key16 key);

		#endregion Abstract members

		#region Commands

		public override ActionRibbonCommand AddItemCommand { get; protected set; }

		public override ActionRibbonCommand<ITableBaseItemVM> AddSubItemCommand { get; protected set; }

		public override ActionRibbonCommand<ITableBaseItemVM> CopyItemCommand { get; protected set; }

		public override ActionRibbonCommand PasteAsNewItemCommand { get; protected set; }

		public override ActionRibbonCommand<ITableBaseItemVM> PasteItemCommand { get; protected set; }

		public override ActionRibbonCommand<ITableBaseItemVM> RemoveItemCommand { get; protected set; }

		public ActionRibbonCommand<ITableBaseItemVM> AddSubItem => AddSubItemCommand;

		public ActionRibbonCommand<IEnumerable<ITableBaseItemVM>> AddSubItems { get; private set; }

		public ActionRibbonCommand<ITableBaseItemVM> PasteAsNewSubItem { get; private set; }

		#endregion Commands

		#region Properties

		/// <summary>
		/// Sub numbers, by their text, that the selected main row has free. Without a selected
		/// row every sub number up to <see cref="MaxNumberOfSubItems"/> is offered.
		/// </summary>
		public virtual IDictionary AddableSubItems
		{
			get
			{
				var dict = new Dictionary<string, int>();
				for (int i = 1; i <= MaxNumberOfSubItems; i++)
				{
					dict.Add(i.ToString(), i);
				}

				if (SelectedDataItem != null && InternalItems != null)
				{
					foreach (var subItem in InternalItems.Where(item => !item.IsMainItem && item.MainIndex == SelectedDataItem.MainIndex))
					{
						dict.Remove(subItem.Item.SubIndex.ToString());
					}
				}

				return dict;
			}
		}

		/// <summary>
		/// The image of the global state that deletes; tables without one show none.
		/// </summary>
		public virtual ImageSource GlobalStateDeleteSmall => null;

		public bool CanAddNewMainItem => DataSourceInternal != null && IsAllowedToAddMainItems && (InternalItems?.Count(item => item.IsMainItem) ?? 0) < MaxCountOfMainItems;

		public bool CanPaste => Clipboard.ContainsData(CopyPasteFormatString);

		public bool CanRedo => TransactionManager.CanRedo;

		public bool CanUndo => TransactionManager.CanUndo;

		public bool IsAllowedToAddMainItems { get; set; } = true;

		public bool IsAllowedToAddSubItems { get; set; } = true;

		public bool IsDirectValues => !IsIndexValues;

		/// <summary>
		/// True while the rows of index values are shown, false while the direct values are.
		/// </summary>
		public bool IsIndexValues
		{
			get
			{
				return isIndexValues;
			}
			set
			{
				isIndexValues = value;
				ChangeIndexDirectValues();
				OnAutoPropertyChanged();
				OnPropertyChanged(() => IsDirectValues);
			}
		}

		/// <summary>
		/// Whether the rows can be set as the global status of their table kind.
		/// </summary>
		public bool IsSupportingGs { get; set; } = true;

		public bool IsTemplateEditor
		{
			get
			{
				CustomMetaData cmd = (DataSourceInternal?.Presenter as IPatternData)?.MetaData.GetCustomMetaData(nameof(IsTemplateEditor));

				// The metadata value is cast straight to bool, so it must be stored as a bool.
				return cmd != null && (bool)cmd.Value;
			}
		}

		public int MaxCountOfMainItems { get; set; } = ushort.MaxValue;

		public int MaxNumberOfSubItems { get; set; } = byte.MaxValue;

		internal override string CopyPasteFormatString => "Table" + TableKind;

		/// <summary>
		/// Resolved on every access, as in the other table view models.
		/// </summary>
		internal IGlobalStatus GlobalStatus => DependencyInjectionFactory.GetInstance<IGlobalStatus>();

		protected bool CanAddDirectItem => IsDirectValues && DataSourceInternal != null && IsAllowedToAddMainItems;

		protected bool CanAddMainItem => IsIndexValues && CanAddNewMainItem;

		protected bool CanAddSubItem => CanAddSubItemTo(SelectedDataItem);

		protected bool CanAddYarnCarrier => DataSourceInternal != null && AddableSubItems.Count > 0;

		protected bool CanCopyItem => SelectedDataItem != null;

		protected bool CanCutItem => CanCopyItem && CanDeleteItem;

		protected bool CanDeleteItem => SelectedDataItem != null && !SelectedDataItem.IsUsed;

		protected bool CanDeleteYarnCarrier => CanDeleteItem && !SelectedDataItem.IsMainItem;

		protected bool CanPasteAsNewDirectItem => CanAddDirectItem && CanPaste;

		protected bool CanPasteAsNewMainItem => CanAddMainItem && CanPaste;

		protected bool CanPasteAsNewSubItem => CanAddSubItem && CanPaste;

		protected bool CanPasteAsNewYarnCarrier => CanAddYarnCarrier && CanPaste;

		protected bool CanPasteContentOfItem => SelectedDataItem != null && CanPaste;

		protected ITable DataSourceInternal { get; set; }

		private T SelectedDataItem => CurrentGridControl?.SelectedItem as T;

		private ITransactionManager TransactionManager => DependencyInjectionFactory.GetInstance<ITransactionManager>();

		#endregion Properties

		#region Public methods

		/// <summary>
		/// Adds one sub item per given name, the name being a key of <see cref="AddableSubItems"/>;
		/// other names are skipped.
		/// </summary>
		public virtual void AddSpecificSubItems(IList newSubItemsNames, TableDataBaseItemVM tableItemParamBaseViewModel)
		{
			IDictionary addableSubItems = AddableSubItems;
			using (new TransactionUnit(TransactionId.Table_AddSpecificSubItems))
			{
				foreach (object name in newSubItemsNames)
				{
					if (addableSubItems.Contains(name))
					{
						var newItem = DataSourceInternal.CreateItemFromBase();
						newItem.Key = CreateNewSubKey(tableItemParamBaseViewModel.Key16, DataSourceInternal, Convert.ToUInt16(addableSubItems[name]));
						DataSourceInternal.Set(newItem);
					}
				}
			}
		}

		public void Copy()
		{
			ExecuteOnSelectedItem(CopyItemCommand);
		}

		public void Cut()
		{
			using (new MergedTransaction())
			{
				ExecuteOnSelectedItem(CopyItemCommand);
				ExecuteOnSelectedItem(RemoveItemCommand);
			}
		}

		/// <summary>
		/// Follows the changes of this table's own data source; messages of other tables are
		/// ignored.
		/// </summary>
		public virtual void Handle(TableDataChangedMessage multiMessage)
		{
			if (DataSourceInternal == null || !ReferenceEquals(multiMessage.Table, DataSourceInternal))
			{
				return;
			}

			foreach (var message in multiMessage.Messages)
			{
				switch (message.Type)
				{
					case TableChangeType.Added:
						// An add can be followed by a remove of the same key in one message.
						if (DataSourceInternal.ContainsKey(message.Key))
						{
							OnItemAdded(message.Key);
						}

						break;
					case TableChangeType.Removed:
						OnItemRemoved(message.Key);
						break;
					case TableChangeType.Changed:
						var changedItem = FindItem(message.Key);
						if (changedItem != null && DataSourceInternal.ContainsKey(message.Key))
						{
							changedItem.Item = DataSourceInternal.Get(message.Key);
						}

						break;
					case TableChangeType.KeyChanged:
						OnItemKeyChanged(message.Key, message.OldKey);
						break;
				}
			}
		}

		public void Paste()
		{
			ExecuteOnSelectedItem(PasteItemCommand);
		}

		public void Redo()
		{
			TransactionManager.Redo();
		}

		public void Remove()
		{
			ExecuteOnSelectedItem(RemoveItemCommand);
		}

		/// <summary>
		/// Marks the row that holds the global status of this table kind; the kind given is the
		/// one that changed and is not used to filter.
		/// </summary>
		public virtual void SyncGlobalStateFlag(DrawingAttributeKind drawingKind)
		{
			if (InternalItems == null || !IsSupportingGs)
			{
				return;
			}

			GlobalStatus.DrawingAttributes.TryGetValue(GlobalStatus.GetDrawingAttributeKind(TableKind), out object globalState);
			var globalStateItem = globalState as ITableItemBase;
			foreach (var item in InternalItems)
			{
				item.ResetGlobalState(globalStateItem != null && item.Item != null && globalStateItem.Key.Key == item.Key);
			}
		}

		public void Undo()
		{
			TransactionManager.Undo();
		}

		#endregion Public methods

		#region Internal/ protected methods

		/// <summary>
		/// Removes the unused rows of the list, with the main and sub rows <see cref="PreviewDeleteItems"/>
		/// adds, in one transaction. False only for an empty or null list.
		/// </summary>
		internal virtual bool DeleteItemsCommand_Execute(IList<T> removeItems)
		{
			if (removeItems == null || !removeItems.Any())
			{
				return false;
			}

			var deleteAbleItems = PreviewDeleteItems(removeItems.ToList(), true).OfType<T>().ToList();
			if (deleteAbleItems.Count > 0)
			{
				using (new TransactionUnit(TransactionId.Table_ItemsRemoved))
				{
					foreach (var item in deleteAbleItems.Where(item => !item.IsUsed))
					{
						DataSourceInternal.Remove(item.Key16);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Adds the sub item with the lowest free sub number to the main item of the key.
		/// </summary>
		protected virtual void AddNextFreeSubItem(ITable source, Key16 mainItemKey)
		{
			for (int subNumber = 1; subNumber <= MaxNumberOfSubItems; subNumber++)
			{
				var key = CreateNewSubKey(mainItemKey, source, (ushort)subNumber);
				if (!source.ContainsKey(key))
				{
					var newItem = source.CreateItemFromBase();
					newItem.Key = key;
					using (new TransactionUnit(TransactionId.Table_ItemAdd))
					{
						source.Set(newItem);
					}

					return;
				}
			}
		}

		/// <summary>
		/// Called when the rows switch between index and direct values: only the rows of the
		/// values shown stay visible.
		/// </summary>
		protected virtual void ChangeIndexDirectValues()
		{
			if (InternalItems == null)
			{
				return;
			}

			foreach (var item in InternalItems)
			{
				item.IsVisible = item.IsDirectValue == IsDirectValues;
			}

			Items?.Refresh();
		}

		/// <summary>
		/// A new main key the table generates, starting from the given key.
		/// </summary>
		protected Key16 CreateNewMainKey(Key16 referenceKey)
		{
			Key16 key = referenceKey;
			DataSourceInternal.GenerateKey(ref key);
			return key;
		}

		/// <summary>
		/// The key of the given sub number under the main number of mainItemKey, in the key layout
		/// of the table's kind; kinds without sub items give Key16.Empty.
		/// </summary>
		protected Key16 CreateNewSubKey(Key16 mainItemKey, ITable source, ushort subNumber)
		{
			switch (source.Kind)
			{
				case TableKind.Color:
					return mainItemKey.CreateColorKey(mainItemKey.GetColorKeyMainNumber(), subNumber);
				case TableKind.Jacquard:
					return mainItemKey.CreateJacquardKey(mainItemKey.GetJacquardMainNumber(), subNumber);
				case TableKind.Order:
					return mainItemKey.CreateOrderKey(mainItemKey.GetOrderMainNumber(), subNumber);
				case TableKind.YarnToColorAssignment:
					return mainItemKey.CreateYarnToColorAssignmentKey(mainItemKey.GetYarnToColorAssignmentMainNumber(), subNumber);
				case TableKind.Yci:
					return mainItemKey.CreateYciKey(mainItemKey.GetYcIndex(), subNumber);
				case TableKind.Ydi:
					return mainItemKey.CreateYdiKey(mainItemKey.GetYdIndex(), subNumber);
			}

			return Key16.Empty;
		}

		protected TextColumnPropertyWrapper GetDescriptionColumn()
		{
			return new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
			{
				Binding = Property.NameOf(() => DummyItem.Description),
				ColumnProperties =
				{
					TranslationKey = "DescriptionHeaderTables",
					TranslationToolTipKey = "DescriptionTooltipTables"
				}
			};
		}

		/// <summary>
		/// The column of the global status; with onlyMainItems the cell is shown on main rows only.
		/// </summary>
		protected CheckBoxColumnPropertyWrapper GetGlobalStateColumn(bool onlyMainItems = false)
		{
			var column = new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
			{
				Binding = Property.NameOf(() => DummyItem.IsGlobalStateActive),
				IconResource = "GsAttributeBoth16",
				ColumnProperties =
				{
					IsAvailableInHeaderContextMenu = false,
					CanUserResize = false,
					CanUserSort = false,
					CanCopyContent = false,
					HeaderIconResource = "GsAttributeBoth16",
					TranslationToolTipKey = "GlobalStateFrontRearTooltipTables"
				}
			};
			if (onlyMainItems)
			{
				column.CellProperties.IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem);
				column.CellProperties.IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem);
			}

			return column;
		}

		/// <summary>
		/// The first key from 1 up that the table does not hold.
		/// </summary>
		protected Key16 GetNextFreeDirectKey(ITable source)
		{
			for (ushort key = 1; key < ushort.MaxValue; key++)
			{
				if (!source.ContainsKey(new Key16(key)))
				{
					return new Key16(key);
				}
			}

			return Key16.Empty;
		}

		/// <summary>
		/// The selected rows reduced to one per main index, the first of each in list order.
		/// </summary>
		protected IEnumerable<T> GetOneItemPerMainItem(IEnumerable<T> items)
		{
			return items.GroupBy(item => item.MainIndex).Select(group => group.First());
		}

		protected override bool GetShowSubLines()
		{
			return showSubLines;
		}

		/// <summary>
		/// The columns of the flags every table item has: favourite, automatic, overwritable and
		/// Sintral.
		/// </summary>
		protected IEnumerable<NewColumnPropertyWrapper> GetSoftColumns()
		{
			return new NewColumnPropertyWrapper[]
			{
				GetFlagColumn(Property.NameOf(() => DummyItem.IsFavorite), "FavoriteHeaderTables"),
				GetFlagColumn(Property.NameOf(() => DummyItem.IsAutomatic), "AutomaticHeaderTables"),
				GetFlagColumn(Property.NameOf(() => DummyItem.IsOverWriteAble), "OverwriteableHeaderTables"),
				GetFlagColumn(Property.NameOf(() => DummyItem.IsSintral), "SintralHeaderTables")
			};
		}

		protected override void InitializeCommands()
		{
			AddItemCommand = new ActionRibbonCommand(OnAddItemCommandExecute, _ => IsIndexValues ? CanAddMainItem : CanAddDirectItem)
			{
				LabelTranslationKey = "AddTableControlContextMenu"
			};
			AddSubItemCommand = new ActionRibbonCommand<ITableBaseItemVM>(OnAddSubItemCommandExecute, item => CanAddSubItemTo(item as T))
			{
				LabelTranslationKey = "AddSubrowTableControlContextMenu"
			};
			CopyItemCommand = new ActionRibbonCommand<ITableBaseItemVM>(OnCopyItemCommandExecute, item => item is T);
			PasteAsNewItemCommand = new ActionRibbonCommand(OnPasteAsNewItemCommandExecute, _ => IsIndexValues ? CanPasteAsNewMainItem : CanPasteAsNewDirectItem);
			PasteItemCommand = new ActionRibbonCommand<ITableBaseItemVM>(OnPasteItemCommandExecute, OnPasteItemCommandCanExecute);
			RemoveItemCommand = new ActionRibbonCommand<ITableBaseItemVM>(OnRemoveItemCommandExecute, item => item is T && !item.IsUsed);
			AddSubItems = new ActionRibbonCommand<IEnumerable<ITableBaseItemVM>>(OnAddSubItemsExecute, items => items != null && items.Any(item => AddSubItemCommand.CanExecute(item)));
			PasteAsNewSubItem = new ActionRibbonCommand<ITableBaseItemVM>(OnPasteAsNewSubItemExecute, item => CanAddSubItemTo(item as T) && CanPaste);
		}

		/// <summary>
		/// Writes a row's change to the table: under its own key the values, under another key
		/// (a new sub index) the item moves there, unless that key is taken.
		/// </summary>
		protected virtual void ItemApplyToSource(ITableItemBaseRw sender, EventArgs<Key16> e, ITable source)
		{
			if (sender == null || source == null)
			{
				return;
			}

			using (new TransactionUnit(TransactionId.Table_ItemChanged))
			{
				if (e.Argument.Key == sender.Key.Key)
				{
					source.Set(sender);
				}
				else if (!source.ContainsKey(e.Argument))
				{
					source.ChangeKey(sender.Key, e.Argument);
					var movedItem = source.GetCopy(e.Argument);
					SetYarnCarrierName(movedItem);
					source.Set(movedItem);
				}
			}
		}

		/// <summary>
		/// The row of the old key takes the item now stored under the new key.
		/// </summary>
		protected virtual void OnItemKeyChanged(Key16 key, Key16? oldKey)
		{
			var item = oldKey.HasValue ? FindItem(oldKey.Value) : null;
			if (item != null && DataSourceInternal.ContainsKey(key))
			{
				item.Item = DataSourceInternal.Get(key);
			}
		}

		/// <summary>
		/// Drops the row of a removed item without turning its removal into a remove command.
		/// </summary>
		protected virtual void OnItemRemoved(Key16 key)
		{
			var item = FindItem(key);
			if (item == null)
			{
				return;
			}

			item.Apply -= ItemApplyToSourceHandler;
			item.ApplyGlobalStatus -= ApplyGlobalStatusHandler;
			item.ChangeSubItemsVisibility -= ChangeSubItemsVisibility;

			IsChangeCollection = true;
			InternalItems.Remove(item);
			IsChangeCollection = false;

			if (!item.IsMainItem)
			{
				UpdateHasShowAbleSubItems(GetMainItemOfItem(item, InternalItems), InternalItems);
			}

			item.Cleanup();
		}

		/// <summary>
		/// Called when a row moves to another sub number, so tables that name their sub items
		/// after it can rename the item.
		/// </summary>
		protected virtual void SetYarnCarrierName(ITableItemBaseRw item)
		{
		}

		protected override void SetShowSubLines(bool value)
		{
			showSubLines = value;
		}

		/// <summary>
		/// Makes the grid the current one; the cell commands read it, so they are announced again.
		/// </summary>
		protected void SetGridControl(TableDataGridBase gridControl)
		{
			GridControl = gridControl;
			OnPropertyChanged(() => CopyCellCommand);
			OnPropertyChanged(() => CutCellCommand);
			OnPropertyChanged(() => DeleteCellCommand);
			OnPropertyChanged(() => PasteCellCommand);
		}

		protected void UpdateColumnVisibility(bool isVisible, string bindingName)
		{
			var column = GetColumnPropertyWrapper(bindingName);
			if (column != null)
			{
				column.ColumnProperties.IsVisible = isVisible;
			}
		}

		/// <summary>
		/// A row's global state checkbox makes its item the global status of this table kind, or
		/// clears it; the other rows are unchecked without being called back.
		/// </summary>
		protected void ApplyGlobalStatusHandler(object sender, EventArgs<string> e)
		{
			var changedItem = sender as T;
			if (changedItem == null || !IsSupportingGs)
			{
				return;
			}

			DrawingAttributeKind kind = GlobalStatus.GetDrawingAttributeKind(TableKind);
			if (changedItem.IsGlobalStateActive)
			{
				GlobalStatus.DrawingAttributes.Add(kind, changedItem.Item);
				foreach (var item in InternalItems.Where(item => item != changedItem))
				{
					item.ResetGlobalState(false);
				}
			}
			else
			{
				GlobalStatus.DrawingAttributes.Remove(kind);
			}
		}

		/// <summary>
		/// Handler of the rows' Apply event, whose sender is the row's writeable item.
		/// </summary>
		protected void ItemApplyToSourceHandler(object sender, EventArgs<Key16> e)
		{
			ItemApplyToSource(sender as ITableItemBaseRw, e, DataSourceInternal);
		}

		#endregion Internal/ protected methods

		#region Private methods

		private bool CanAddSubItemTo(T mainItem)
		{
			return mainItem != null && IsSupportingSubItems && IsAllowedToAddSubItems && !mainItem.IsDirectValue
				   && GetSubItemsOfItems(mainItem, InternalItems).Count() < MaxNumberOfSubItems;
		}

		private void ExecuteOnSelectedItem(ActionRibbonCommand<ITableBaseItemVM> command)
		{
			var item = SelectedDataItem;
			if (item != null && command.CanExecute(item))
			{
				command.Execute(item);
			}
		}

		private T FindItem(Key16 key)
		{
			return InternalItems?.FirstOrDefault(item => item.Item != null && item.Key == key.Key);
		}

		private CheckBoxColumnPropertyWrapper GetFlagColumn(string bindingName, string translationKey)
		{
			return new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
			{
				Binding = bindingName,
				ColumnProperties =
				{
					CanUserResize = false,
					TranslationKey = translationKey
				}
			};
		}

		/// <summary>
		/// The items of the clipboard in this table's format, read as new items of the table;
		/// none when the clipboard holds other data or an item does not load.
		/// </summary>
		private IList<ITableItemBaseRw> GetClipboardItems()
		{
			var items = new List<ITableItemBaseRw>();
			if (DataSourceInternal != null && Clipboard.ContainsData(CopyPasteFormatString))
			{
				foreach (var element in XElement.Parse((string)Clipboard.GetData(CopyPasteFormatString)).Elements())
				{
					var item = DataSourceInternal.CreateItemFromBase();
					if (!item.Load(element))
					{
						return new List<ITableItemBaseRw>();
					}

					items.Add(item);
				}
			}

			return items;
		}

		private void OnAddItemCommandExecute()
		{
			var newItem = DataSourceInternal.CreateItemFromBase();
			newItem.Key = IsIndexValues ? CreateNewMainKey(Key16.Empty) : GetNextFreeDirectKey(DataSourceInternal);
			using (new TransactionUnit(TransactionId.Table_AddMainItem))
			{
				DataSourceInternal.Set(newItem);
			}
		}

		private void OnAddSubItemCommandExecute(ITableBaseItemVM item)
		{
			AddNextFreeSubItem(DataSourceInternal, ((T)item).Key16);
		}

		private void OnAddSubItemsExecute(IEnumerable<ITableBaseItemVM> items)
		{
			// The list is copied, as adding rows can change the selection it comes from.
			using (new MergedTransaction())
			{
				foreach (var item in items.ToList().Where(item => AddSubItemCommand.CanExecute(item)))
				{
					AddSubItemCommand.Execute(item);
				}
			}
		}

		/// <summary>
		/// Copies the item as XML in the latest schema under this table's clipboard format.
		/// </summary>
		private void OnCopyItemCommandExecute(ITableBaseItemVM item)
		{
			var schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
			schema.LoadLatestSchema();
			var tableItem = ((T)item).Item;
			var root = new XElement(CopyPasteFormatString);
			root.Add(tableItem.Save(schema, new XElement(tableItem.Kind.ToString())));
			Clipboard.SetData(CopyPasteFormatString, root.ToString());
		}

		private void OnPasteAsNewItemCommandExecute()
		{
			using (new TransactionUnit(TransactionId.Table_Paste))
			{
				foreach (var item in GetClipboardItems())
				{
					item.Key = IsIndexValues ? CreateNewMainKey(Key16.Empty) : GetNextFreeDirectKey(DataSourceInternal);
					DataSourceInternal.Set(item);
				}
			}
		}

		private void OnPasteAsNewSubItemExecute(ITableBaseItemVM mainItem)
		{
			var mainKey = ((T)mainItem).Key16;
			using (new TransactionUnit(TransactionId.Table_PasteAsSubItem))
			{
				foreach (var item in GetClipboardItems())
				{
					for (int subNumber = 1; subNumber <= MaxNumberOfSubItems; subNumber++)
					{
						var key = CreateNewSubKey(mainKey, DataSourceInternal, (ushort)subNumber);
						if (!DataSourceInternal.ContainsKey(key))
						{
							item.Key = key;
							DataSourceInternal.Set(item);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Pastes the values of the first clipboard item onto the item; its key stays.
		/// </summary>
		private void OnPasteItemCommandExecute(ITableBaseItemVM item)
		{
			var clipboardItem = GetClipboardItems().FirstOrDefault();
			if (clipboardItem != null)
			{
				using (new TransactionUnit(TransactionId.Table_Paste))
				{
					DataSourceInternal.CopyItemTo(((T)item).Key16, clipboardItem);
				}
			}
		}

		private void OnRemoveItemCommandExecute(ITableBaseItemVM item)
		{
			DeleteItemsCommand_Execute(new List<T> { (T)item });
		}

		#endregion Private methods
	}
}
