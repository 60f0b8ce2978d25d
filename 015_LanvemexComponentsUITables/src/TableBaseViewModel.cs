using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.Tables
{
	public abstract class TableBaseViewModel<T> : ViewModelBase, ITableBaseViewModel<T>, ICleanup, IInternalViewModel
		where T : class, ITableBaseItemVM
	{
		internal static readonly T DummyItem = default(T);
		private ColumnHeaderItemList columnHeaderItemList;

		private TableDataGridBase dataGrid;

		private bool showColumnHeaderContextMenu;

		/// <summary>
		/// Gets or sets the add item command.
		/// </summary>
		/// <value>
		/// The add item command.
		/// </value>
		public abstract ActionRibbonCommand AddItemCommand { get; protected set; }

		/// <summary>
		/// Gets or sets the add sub item command.
		/// </summary>
		/// <value>
		/// The add sub item command.
		/// </value>
		public abstract ActionRibbonCommand<ITableBaseItemVM> AddSubItemCommand { get; protected set; }

		/// <summary>
		/// Gets or sets the copy item command.
		/// </summary>
		/// <value>
		/// The copy item command.
		/// </value>
		public abstract ActionRibbonCommand<ITableBaseItemVM> CopyItemCommand { get; protected set; }

		/// <summary>
		/// Gets or sets the paste as new item command.
		/// </summary>
		/// <value>
		/// The paste as new item command.
		/// </value>
		public abstract ActionRibbonCommand PasteAsNewItemCommand { get; protected set; }

		/// <summary>
		/// Gets or sets the paste item command.
		/// </summary>
		/// <value>
		/// The paste item command.
		/// </value>
		public abstract ActionRibbonCommand<ITableBaseItemVM> PasteItemCommand { get; protected set; }

		/// <summary>
		/// Gets or sets the remove item command.
		/// </summary>
		/// <value>
		/// The remove item command.
		/// </value>
		public abstract ActionRibbonCommand<ITableBaseItemVM> RemoveItemCommand { get; protected set; }

		/// <summary>
		/// Initializes the commands.
		/// </summary>
		protected abstract void InitializeCommands();

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <value>
		/// The items.
		/// </value>
		public abstract ExtendedListCollectionView Items { get; }

		internal abstract string CopyPasteFormatString { get; }

		/// <summary>
		/// Creates the columns.
		/// </summary>
		protected abstract void CreateColumns();

		/// <summary>
		/// Gets if the SubLines should be shown or should be hidden.
		/// Only used of First-Initialization so create a single field of type bool and return this in the
		/// Get-Method or make an early return
		/// </summary>
		/// <returns>true, if sub lines should be shown otherwise false</returns>
		protected abstract bool GetShowSubLines();

		/// <summary>
		/// Sets if the SubLines should be shown or should be hidden
		/// </summary>
		/// <param name="value">if set to <c>true</c> then sub lines should be shown.</param>
		protected abstract void SetShowSubLines(bool value);

		/// <summary>
		/// Gets the copy item context command.
		/// </summary>
		/// <value>
		/// The copy item context command.
		/// </value>
		public virtual ActionRibbonCommand<IList> CopyItemContextCommand { get; private set; }

		/// <summary>
		/// Gets the paste item context command.
		/// </summary>
		/// <value>
		/// The paste item context command.
		/// </value>
		public virtual ActionRibbonCommand<IList> PasteItemContextCommand { get; private set; }

		/// <summary>
		/// Gets the remove item context command.
		/// </summary>
		/// <value>
		/// The remove item context command.
		/// </value>
		public virtual ActionRibbonCommand<IList> RemoveItemContextCommand { get; private set; }

		/// <summary>
		/// Gets the add sub item context command.
		/// </summary>
		/// <value>
		/// The add sub item context command.
		/// </value>
		public ActionRibbonCommand<IList> AddSubItemContextCommand { get; private set; }

		/// <summary>
		/// Gets the change color command.
		/// </summary>
		/// <value>
		/// The change color command.
		/// </value>
		public ActionCommand<TableBaseItemVM> ChangeColorCommand { get; internal set; }

		/// <summary>
		/// Gets the copy cell command.
		/// </summary>
		/// <value>
		/// The copy cell command.
		/// </value>
		public ActionRibbonCommand CopyCellCommand
		{
			get
			{
				return CurrentGridControl?.CopyCommand;
			}
		}

		/// <summary>
		/// Gets the cut cell command.
		/// </summary>
		/// <value>
		/// The cut cell command.
		/// </value>
		public ActionRibbonCommand CutCellCommand
		{
			get
			{
				return CurrentGridControl?.CutCommand;
			}
		}

		/// <summary>
		/// Gets the delete cell command.
		/// </summary>
		/// <value>
		/// The delete cell command.
		/// </value>
		public ActionRibbonCommand DeleteCellCommand
		{
			get
			{
				return CurrentGridControl?.DeleteCellCommand;
			}
		}

		/// <summary>
		/// Gets the hide all sub items command.
		/// </summary>
		/// <value>
		/// The hide all sub items command.
		/// </value>
		public ActionRibbonCommand HideAllSubItemsCommand { get; internal set; }

		/// <summary>
		/// Gets the paste cell command.
		/// </summary>
		/// <value>
		/// The paste cell command.
		/// </value>
		public ActionRibbonCommand PasteCellCommand
		{
			get
			{
				return CurrentGridControl?.PasteCommand;
			}
		}

		/// <summary>
		/// Gets the show all sub items command.
		/// </summary>
		/// <value>
		/// The show all sub items command.
		/// </value>
		public ActionRibbonCommand ShowAllSubItemsCommand { get; internal set; }

		/// <summary>
		/// Gets the value ranges.
		/// </summary>
		/// <value>
		/// The value ranges.
		/// </value>
		public IValueRangesDistributor ValueRanges { get; } = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

		/// <summary>
		/// Initializes a new instance of the <see cref="TableBaseViewModel{T}"/> class.
		/// </summary>
		protected TableBaseViewModel()
		{
			ChangeColorCommand = new ActionCommand<TableBaseItemVM>(ChangeColorCommandExecute);
			ShowAllSubItemsCommand = new ActionRibbonCommand(ShowAllSubItemsExecuted)
			{
				ImageSourceSmall = GetImageSourceFromLibrary("TableAllFilter16")
			};
			HideAllSubItemsCommand = new ActionRibbonCommand(HideAllSubItemsExecuted)
			{
				ImageSourceSmall = GetImageSourceFromLibrary("TableAllwithoutSubFilter16")
			};
			AddSubItemContextCommand = new ActionRibbonCommand<IList>(OnAddSubItemContextCommandExecute, OnAddSubItemContextCommandCanExecute)
			{
				LabelTranslationKey = "AddSubrowTableControlContextMenu"
			};
			RemoveItemContextCommand = new ActionRibbonCommand<IList>(RemoveItemContextCommandExecute, RemoveItemContextCommandCanExecute)
			{
				LabelTranslationKey = "RemoveTableControlContextMenu",
				KeyTipAccessTextKey = "DeleteInputGesture"
			};
			CopyItemContextCommand = new ActionRibbonCommand<IList>(CopyItemContextCommandExecute, CopyItemContextCommandCanExecute)
			{
				LabelTranslationKey = "CopyTableControlContextMenu",
				KeyTipAccessTextKey = "CopyInputGesture"
			};
			PasteItemContextCommand = new ActionRibbonCommand<IList>(PasteItemContextCommandExecute, PasteItemContextCommandCanExecute)
			{
				LabelTranslationKey = "PasteTableControlContextMenu",
				KeyTipAccessTextKey = "PasteInputGesture"
			};
			// This must run before InitializeCommands, because subclasses may read or change the
			// flag from there.
			ShowColumnHeaderContextMenu = true;
			// This is a virtual call from the base constructor, so subclass fields set in their
			// own constructors are not yet assigned when it runs.
			InitializeCommands();
		}

		/// <summary>
		/// Gets the column header item list.
		/// </summary>
		/// <value>
		/// The column header item list.
		/// </value>
		public virtual ColumnHeaderItemList ColumnHeaderItemList
		{
			get
			{
				if (columnHeaderItemList == null)
				{
					columnHeaderItemList = new ColumnHeaderItemList();
				}

				// The list is filled lazily on first access once a grid exists, then cached. A
				// grid whose columns change later does not refill it unless the list is emptied.
				if (!columnHeaderItemList.Items.Any() && CurrentGridControl != null)
				{
					// fill columns, that may be shown in the context-menu of the grid header
					foreach (var column in CurrentGridControl.Columns)
					{
						var wrapper = column.GetColumnPropertyWrapper(CurrentGridControl);

						// Columns opted out of the header menu, such as the colour and expand
						// columns built below, never appear in it.
						if (!wrapper.ColumnProperties.IsAvailableInHeaderContextMenu)
						{
							continue;
						}

						var newItem = new ColumnHeaderItem(wrapper);

						if (CanColumnBeInHeaderItems(newItem))
						{
							columnHeaderItemList.Add(newItem);
						}
					}
				}

				return columnHeaderItemList;
			}
		}

		/// <summary>
		/// Gets or sets the columns source.
		/// </summary>
		/// <value>
		/// The columns source.
		/// </value>
		public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; set; }

		/// <summary>
		/// Gets the current grid control, that is shown in the currently active tab item.
		/// </summary>
		/// <value>
		/// The current grid control.
		/// </value>
		[CanBeNull]
		public virtual TableDataGridBase CurrentGridControl => dataGrid;

		/// <summary>
		/// Gets or sets the grid control.
		/// </summary>
		/// <value>
		/// The grid control.
		/// </value>
		public TableDataGridBase GridControl
		{
			get
			{
				return dataGrid;
			}
			set
			{
				if (value != null)
				{
					dataGrid = value;
					// The grid asks this view model before deleting rows, so grid-initiated
					// deletes use the same in-use checks and confirmation. A null value leaves the
					// previous grid attached.
					dataGrid.PreviewDeleteItems = PreviewDeleteItems;
				}
			}
		}

		/// <summary>
		/// Gets or sets the internal items.
		/// </summary>
		/// <value>
		/// The internal items.
		/// </value>
		public ObservableCollection<T> InternalItems { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance is key column shown.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is key column shown; otherwise, <c>false</c>.
		/// </value>
		public static bool IsKeyColumnShown
		{
			get
			{
				return AccessSecurity.IsRightGranted(SecurityRights.HardwareAdmin);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is selected.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
		/// </value>
		public virtual bool IsSelected
		{
			get
			{
				if (CurrentGridControl?.SelectedItem is TableBaseItemVM)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is supporting sub items.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is supporting sub items; otherwise, <c>false</c>.
		/// </value>
		public bool IsSupportingSubItems { get; set; }

		/// <summary>
		/// Gets or sets the show column header context menu.
		/// </summary>
		/// <value>
		/// The show column header context menu.
		/// </value>
		public bool ShowColumnHeaderContextMenu
		{
			get
			{
				return showColumnHeaderContextMenu;
			}
			set
			{
				showColumnHeaderContextMenu = value;
				OnAutoPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance [ignore updates after collection change].
		/// </summary>
		/// <value>
		///   <c>true</c> if [ignore updates after collection change]; otherwise, <c>false</c>.
		/// </value>
		protected bool IsChangeCollection { get; set; }

		/// <summary>
		/// Performs the cleanup functionality.
		/// </summary>
		public override void Cleanup()
		{
			if (InternalItems != null)
			{
				// Handlers are detached before Cleanup so that a cleaned-up item cannot call back
				// into this view model.
				InternalItems.OfType<TableBaseItemVM>().ForEach(itm => itm.ChangeSubItemsVisibility -= ChangeSubItemsVisibility);

				InternalItems.ForEach(itm => itm.Cleanup());
			}

			// ColumnsSource must have been set by this point; it is not checked for null.
			ColumnsSource.Clear();
			if (GridControl != null)
			{
				GridControl.ColumnsSource = null;
				dataGrid = null;
			}
		}

		/// <summary>
		/// Gets the index of the current item.
		/// </summary>
		/// <returns>the selected index</returns>
		public int GetCurrentItemIndex()
		{
			if (CurrentGridControl != null)
			{
				// This returns -1 when nothing is selected, and 0 when no grid is attached.
				return CurrentGridControl.Items.IndexOf(CurrentGridControl.SelectedItem);
			}

			return 0;
		}

		/// <summary>
		/// Gets the ImageSource from ImageLibrary by iconName. If image does not exists a dummy image is returned.
		/// </summary>
		/// <param name="iconName">Name of the icon.</param>
		/// <returns>The Image from ImageLibrary</returns>
		public static ImageSource GetImageSourceFromLibrary(string iconName)
		{
			// It falls back to the "Dummy16" icon so a missing name still gives an image; both are
			// rendered at 16 by 16.
			return (ImageLibrary.LoadVectorGraphic(iconName, false) ?? ImageLibrary.LoadVectorGraphic("Dummy16", false)).CreateBitmap(16, 16);
		}

		/// <summary>
		/// Called after the Applications Language has been changed.
		/// </summary>
		public override void OnLanguageChanged()
		{
			// The check is on Items, but the loop runs over InternalItems.
			if (Items != null)
			{
				foreach (var item in InternalItems)
				{
					item.OnLanguageChanged();
				}
			}

			dataGrid?.TranslationChanged();
			base.OnLanguageChanged();
		}

		/// <summary>
		/// Adds the input bindings to grid controls.
		/// </summary>
		/// <param name="grid">The grid.</param>
		internal virtual void AddInputBindingsToGridControls(FrameworkElement grid)
		{
		}

		/// <summary>
		/// Adds the input bindings to grid controls.
		/// </summary>
		internal void AddInputBindingsToGridControls()
		{
			AddInputBindingsToGridControls(dataGrid);
		}

		/// <summary>
		/// Changes the visibility of all sub items of a main item.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		internal void ChangeSubItemsVisibility(object sender, EventArgs e)
		{
			var mainItem = sender as TableBaseItemVM;
			if (mainItem != null)
			{
				// Sub rows are matched to their main row by a shared MainIndex; main rows
				// themselves are excluded.
				foreach (var item in
						 InternalItems.Where(itm => itm.MainIndex == mainItem.MainIndex && !itm.IsMainItem))
				{
					item.IsVisible = mainItem.IsShownSubItems;
				}
			}
		}

		/// <summary>
		/// Clears the grid controls.
		/// </summary>
		internal void ClearGridControls()
		{
			dataGrid?.Columns.Clear();
		}

		/// <summary>
		/// Gets the ColumnPropertyWrapper of the Binding property name.
		/// </summary>
		/// <param name="bindingName">Name of the binding.</param>
		/// <returns>ColumnPropertyWrapper of the Binding property name</returns>
		internal NewColumnPropertyWrapper GetColumnPropertyWrapper(string bindingName)
		{
			return ColumnsSource.FirstOrDefault(col => col.Binding == bindingName);
		}

		/// <summary>
		/// Gets the ke information from droppedElement
		/// </summary>
		/// <param name="droppedElements">The dropped elements in drag and drop syntax</param>
		/// <param name="localKeId">would be set to the KeId, that was dropped</param>
		/// <returns>An knitting element that got from a drag and drop operation. return null, if no data was found</returns>
		/// <exception cref="NotSupportedException">Dropping from DataSource.FileSystem is not supported</exception>
		internal static IFatElementBase GetKeInfoByDrop(IEnumerable<string> droppedElements, out FKey16 localKeId)
		{
			var knittingElements = new List<IFatElementBase>();

			var table = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
			localKeId = FKey16.Empty;

			if (droppedElements != null)
			{
				foreach (var droppedElement in droppedElements)
				{
					// Only drops from the database source resolve to an element. A local-data drop
					// just sets localKeId, and a key of 0 is treated as no key.
					var dragAndDropData = DragAndDropData.Parse(droppedElement);
					if (dragAndDropData.Source == DataSource.DataBase)
					{
						if (dragAndDropData.Id != null)
						{
							// The entry is parsed a second time here; the result matches
							// dragAndDropData.Id.
							Guid? nullable = DragAndDropData.Parse(droppedElement).Id;
							if (nullable.HasValue)
							{
								var knittingElement = table.GetFatElement(nullable.Value);
								if (knittingElement != null)
								{
									knittingElements.Add(knittingElement);
								}
							}
						}
					}
					else if (dragAndDropData.Source == DataSource.LocalData)
					{
						if (dragAndDropData.LocalKeId.Key != 0)
						{
							localKeId = dragAndDropData.LocalKeId;
						}
					}
					else if (dragAndDropData.Source == DataSource.FileSystem)
					{
						// Any file-system entry aborts the whole drop, even if earlier entries
						// resolved.
						throw new NotSupportedException("Dropping from DataSource FilesSystem currently not supported");
					}
				}
			}

			IFatElementBase result = null;
			if (knittingElements.Count > 0)
			{
				// If several elements resolve, only the first dropped one is returned.
				result = knittingElements[0];
			}

			return result;
		}

		/// <summary>
		/// Gets the knitting elements.
		/// </summary>
		/// <param name="parentFolder">The parent folder.</param>
		/// <param name="onlyNeedleActions">if set to <c>true</c> [only needle actions].</param>
		/// <returns>The Knittingelements of the parent folder.</returns>
		internal static IEnumerable<IFatElementBase> GetKnittingElements(IFatFolder parentFolder, bool onlyNeedleActions = false)
		{
			var list = new List<IFatElementBase>();
			if (onlyNeedleActions)
			{
				list.AddRange(parentFolder.NeedleActions);
			}
			else
			{
				list.AddRange(parentFolder.NeedleActions);
				list.AddRange(parentFolder.Items);
				list.AddRange(parentFolder.ItemLinks);
			}

			return list;
		}

		/// <summary>
		/// Determines whether [has valid items] [the specified first element].
		/// </summary>
		/// <param name="firstElement">The first element.</param>
		/// <param name="onlyNeedleActions">if set to <c>true</c> [only needle actions].</param>
		/// <returns>true, if the first element has valid items otherwise false</returns>
		internal static bool HasValidItems(IFatElementBase firstElement, bool onlyNeedleActions = false)
		{
			IEnumerable<IFatElementBase> items;
			return HasValidItems(firstElement, out items, onlyNeedleActions);
		}

		/// <summary>
		/// Determines whether [has valid items] [the specified first element].
		/// </summary>
		/// <param name="firstElement">The first element.</param>
		/// <param name="items">The items.</param>
		/// <param name="onlyNeedleActions">if set to <c>true</c> [only needle actions].</param>
		/// <returns>true, if the first element has valid items otherwise false</returns>
		internal static bool HasValidItems(IFatElementBase firstElement, out IEnumerable<IFatElementBase> items, bool onlyNeedleActions = false)
		{
			IFatFolder parent;
			if (firstElement is IFatFolder)
			{
				parent = firstElement as IFatFolder;
			}
			else
			{
				// A non-folder element is looked up through its parent. If that parent is not a
				// folder, there are no valid items.
				parent = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(firstElement.ParentId) as IFatFolder;
			}

			if (parent == null)
			{
				items = Enumerable.Empty<IFatElementBase>();
				return false;
			}

			var knittingElements = GetKnittingElements(parent, onlyNeedleActions);
			items = knittingElements;
			return knittingElements.Any();
		}

		/// <summary>
		/// Rebuilds the grid control.
		/// </summary>
		internal void RebuildGridControl()
		{
			if (dataGrid != null)
			{
				var columnsSource = dataGrid.ColumnsSource;
				// Setting the source to null and back forces the grid to regenerate all columns;
				// assigning the same instance alone would not trigger a change.
				dataGrid.ColumnsSource = null;
				dataGrid.ColumnsSource = columnsSource;
			}
		}

		/// <summary>
		/// Refreshes the grid control.
		/// </summary>
		internal void RefreshGridControl()
		{
			// "== false" also covers a missing grid or source, where the null result is not false.
			// The refresh is skipped while any row is being edited, because refreshing the view
			// would end that edit.
			if (dataGrid?.ItemsSource?.OfType<TableDataBaseItemVM>().Any(item => item.IsEditing) == false)
			{
				CollectionViewSource.GetDefaultView(dataGrid.ItemsSource).Refresh();
			}
		}

		/// <summary>
		/// Gets a value indicating whether [hide column] for context menu entry.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>true, if not hard coded</returns>
		protected virtual bool CanColumnBeInHeaderItems(ColumnHeaderItem item)
		{
			return true;
		}

		/// <summary>
		/// Interfaces the collection view filter.
		/// </summary>
		/// <param name="o">The object.</param>
		/// <returns>true, if existed item inherits from TableBaseItemVM and is visible</returns>
		protected static bool CollectionViewFilter(object o)
		{
			// Hidden sub rows are filtered out of the view rather than removed from InternalItems.
			return o is TableBaseItemVM { IsVisible: true };
		}

		/// <summary>
		/// Gets the color picker column.
		/// </summary>
		/// <returns>The NewColumnPropertyWrapper for color picker</returns>
		protected PopupButtonColumnPropertyWrapper GetColorPickerColumn()
		{
			return new PopupButtonColumnPropertyWrapper(DataGridCellTemplate.PopupButtonTemplate)
			{
				CustomDataTemplateRef = PopupButtonResource.OldTableDataColorPickerTemplate,
				PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
				ColumnProperties =
				{
					CanUserResize = false,
					CanUserSort = true,
					CanCopyContent = false,
					SortMemberPath = Property.NameOf(() => DummyItem.IsUsed),
					TranslationToolTipKey = "ColorTooltipTables",
					Width = new DataGridLength(34),
					IsAvailableInHeaderContextMenu = false
				}
			};
		}

		/// <summary>
		/// Gets the column with the bindingname
		/// </summary>
		/// <param name="bindingName">Name of the binding.</param>
		/// <param name="columnSource">The column source.</param>
		/// <returns>found column for name, otherwise null</returns>
		protected static NewColumnPropertyWrapper GetColumnByBindingName(string bindingName, IEnumerable<NewColumnPropertyWrapper> columnSource)
		{
			return columnSource.FirstOrDefault(column => column.Binding == bindingName);
		}

		/// <summary>
		/// Gets the show sub items column.
		/// </summary>
		/// <returns>The NewColumnPropertyWrapper for the tree cell item</returns>
		protected ShowSubItemsColumnPropertyWrapper GetShowSubItemsColumn()
		{
			// A throwaway instance serves only to take the property names for the bindings.
			ColorItemVM dummy = new ColorItemVM();

			return new ShowSubItemsColumnPropertyWrapper(DataGridCellTemplate.ShowSubItemsTemplate)
			{
				Binding = Property.NameOf(() => dummy.IsShownSubItems),
				CellProperties =
				{
					IsEnabledBindingPath = Property.NameOf(() => dummy.HasShowAbleSubItems),
				},
				ColumnProperties =
				{
					CanUserSort = false,
					CanUserResize = false,
					IsAvailableInHeaderContextMenu = false,
					CanCopyContent = false,
					CanPasteContent = false,
					TranslationToolTipKey = "Tables_ColumnHeaderProperties_ExpandLineTooltip"
				}
			};
		}

		/// <summary>
		/// Handles the ItemVisibilityChanged event of the ColumnItem control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected virtual void OnColumnItemVisibilityChanged(object sender, EventArgs eventArgs)
		{
		}

		/// <summary>
		/// Handles the collection changed.
		/// </summary>
		/// <param name="sender">The sender (e.g. CollectionViewSource.GetDefaultView(...)).</param>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/>-instance containing the event data.</param>
		protected virtual void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// While a subclass sets IsChangeCollection, changes it makes to the collection itself
			// are not turned back into remove commands, which would otherwise remove rows a second
			// time.
			if (!IsChangeCollection)
			{
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
					case NotifyCollectionChangedAction.Replace:
					case NotifyCollectionChangedAction.Move:
					case NotifyCollectionChangedAction.Reset:
						return;
					case NotifyCollectionChangedAction.Remove:
						// A row removed directly from the view, such as by the grid's delete key,
						// is routed through RemoveItemCommand so the model side follows.
						RemoveItemsAfterCollectionChanged(e.OldItems.OfType<T>());
						break;
				}
			}
		}

		/// <summary>
		/// Previews the delete items.
		/// </summary>
		/// <param name="inputItemsToDelete">The input items to delete.</param>
		/// <param name="showDialog">if set to <c>true</c> [show dialog].</param>
		/// <returns>The delete able items</returns>
		protected virtual IList PreviewDeleteItems(IList inputItemsToDelete, bool showDialog)
		{
			// Only items of type T are considered; placeholder rows and foreign objects in the
			// selection are dropped here.
			var listToDelete = inputItemsToDelete.OfType<T>().ToList();
			var deleteAbleItems = new List<T>();

			// Computed over the whole requested set, not per item, so one main row with visible
			// sub rows makes every main row in the set check its sub rows for use.
			var itemsHaveShowAbleSubItems = listToDelete.Any(itm => itm.HasShowAbleSubItems);

			// Rows that are in use are never deletable, whatever the user answers in the dialog
			// below.
			foreach (var itemVM in listToDelete.Where(itemVM => !itemVM.IsUsed))
			{
				if (itemsHaveShowAbleSubItems && itemVM.IsMainItem)
				{
					// A main row is kept if any of its sub rows is in use, because deleting it
					// would orphan a used sub row.
					if (GetSubItemsOfItems(itemVM, InternalItems).Any(itm => itm.IsUsed))
					{
						continue;
					}
				}

				deleteAbleItems.Add(itemVM);
			}

			// The dialog is needed when every deletable row is a main row that owns sub rows, or
			// when the set holds a sub row together with its own main row. Note that an empty
			// deletable set satisfies All(), so with showable sub rows the dialog still appears.
			var mainItemInDeleteSet = deleteAbleItems.All(x => x.IsMainItem) && itemsHaveShowAbleSubItems
										  || deleteAbleItems.Any(x1 => !x1.IsMainItem && deleteAbleItems.Any(x2 => x2.IsMainItem && x1.MainIndex.Equals(x2.MainIndex)));

			if (showDialog && mainItemInDeleteSet)
			{
				var title = Translation["RemoveTableControlContextMenu"].ToString();

				var answer = LanvemexMessageBox.Show(
					Translation["Tables_MsgBox_RemoveMainItemsWithSubItems"].ToString(),
					title,
					MessageBoxButton.OKCancel);

				if (answer == MessageBoxResult.OK)
				{
					var mainItems = listToDelete.Where(item => item.IsMainItem).ToList();
					// On OK, every unused sub row of each requested main row is added, even if the
					// user did not select it. Union keeps each row once, so a sub row that was
					// both selected and pulled in is not removed twice.
					deleteAbleItems = mainItems.Select(mainItem => GetSubItemsOfItems(mainItem, InternalItems).Where(itm => !itm.IsUsed))
						.Aggregate(deleteAbleItems, (current, models) => current.Union(models).ToList());
				}
				else
				{
					// Cancel removes nothing, including rows that would have been deletable
					// without the dialog.
					deleteAbleItems.Clear();
				}
			}

			return deleteAbleItems;
		}

		/// <summary>
		/// Hides all sub items.
		/// </summary>
		protected void HideAllSubItemsExecuted()
		{
			ChangeVisibilityOfAllSubItems(false);
		}

		/// <summary>
		/// Called when [paste item command can execute].
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns>true, if the clipboard contains data in the copy paste format; otherwise false</returns>
		protected bool OnPasteItemCommandCanExecute(object parameter)
		{
			return Clipboard.ContainsData(CopyPasteFormatString);
		}

		/// <summary>
		/// Shows all sub items.
		/// </summary>
		protected void ShowAllSubItemsExecuted()
		{
			ChangeVisibilityOfAllSubItems(true);
		}

		/// <summary>
		/// Shows or hides the sub items of all main items.
		/// </summary>
		/// <param name="showAll">if set to <c>true</c> all sub items are shown.</param>
		protected virtual void ChangeVisibilityOfAllSubItems(bool showAll)
		{
			foreach (var mainItem in InternalItems.Where(item => item.IsMainItem))
			{
				mainItem.IsShownSubItems = showAll;
			}

			// The choice is persisted so that the next first initialisation through
			// GetShowSubLines starts in the same state.
			SetShowSubLines(showAll);
		}

		/// <summary>
		/// Remove the items after collection changed.
		/// </summary>
		/// <param name="items">The items.</param>
		protected virtual void RemoveItemsAfterCollectionChanged(IEnumerable<T> items)
		{
			// Hidden sub rows are skipped, and so is any row the command refuses; such rows leave
			// the view but stay in the model.
			foreach (var itemVM in items.Where(oldItem => oldItem.IsVisible && RemoveItemCommand.CanExecute(oldItem)))
			{
				RemoveItemCommand.Execute(itemVM);
			}
		}

		/// <summary>
		/// Updates the visibility property of all items of the collection.
		/// </summary>
		/// <param name="itemsToUpdate">The items to update.</param>
		internal virtual void UpdateShowAblePropertiesOfItems(IEnumerable<T> itemsToUpdate)
		{
			// The input is materialised once so the nested lookups do not enumerate a lazy source
			// repeatedly.
			var items = itemsToUpdate as IList<T> ?? itemsToUpdate.ToList();

			foreach (var item in items.Where(itm => itm.IsMainItem && itm.IsVisible))
			{
				var colorItemVM = item;
				// Only visible main rows are updated; sub rows of hidden main rows keep their
				// previous visibility.
				item.HasShowAbleSubItems = GetSubItemsOfItems(item, items).Any();

				foreach (var subItem in items.Where(itm => !itm.IsMainItem && itm.MainIndex == colorItemVM.MainIndex))
				{
					subItem.IsVisible = item.IsShownSubItems;
				}
			}
		}

		/// <summary>
		/// Gets the main item of item.
		/// </summary>
		/// <param name="paramItem">The param item.</param>
		/// <param name="source">The Source.</param>
		/// <returns>Returns the main item an EQitem</returns>
		protected virtual T GetMainItemOfItem(T paramItem, IEnumerable<T> source)
		{
			return source.FirstOrDefault(item => item.MainIndex == paramItem.MainIndex && item.IsMainItem);
		}

		/// <summary>
		/// Get the sub items of the main item
		/// </summary>
		/// <param name="paramItem">The param item.</param>
		/// <param name="source">The Source.</param>
		/// <returns>collection of the items or an empty collection</returns>
		protected virtual IEnumerable<T> GetSubItemsOfItems(T paramItem, IEnumerable<T> source)
		{
			// return all subitems from param item
			return source.Where(item => item.MainIndex == paramItem.MainIndex && !item.IsMainItem);
		}

		/// <summary>
		/// Gets a value indicating whether if all sub items of a main item can be hidden.
		/// </summary>
		/// <param name="addedVMItem">The added VM item.</param>
		/// <param name="isShownSubItem">if set to <c>true</c> [is shown sub item].</param>
		protected virtual void SetIsShownSubItemsOfCorrespondingMainItem(T addedVMItem, bool isShownSubItem)
		{
			if (!addedVMItem.IsMainItem)
			{
				var addedItem = GetMainItemOfItem(addedVMItem, InternalItems);
				if (addedItem != null)
				{
					addedItem.IsShownSubItems = isShownSubItem;
					addedItem.OnItemChanged();
				}
			}
		}

		/// <summary>
		/// Gets information, if corresponding main item of subitem is showing subitem
		/// </summary>
		/// <param name="subitem">The subitem.</param>
		/// <returns>Value if corresponding main item is showing subitem</returns>
		protected bool GetInfoIfCorrespondingMainItemIsShowingSubItem(T subitem)
		{
			var mainItemOfSubItem = GetMainItemOfItem(subitem, InternalItems);

			// A sub row with no main row counts as shown, so an orphan never hides itself.
			return mainItemOfSubItem == null || mainItemOfSubItem.IsShownSubItems;
		}

		/// <summary>
		/// Hides or shows all sub items.
		/// </summary>
		protected void ShowSubLines()
		{
			var subLines = GetShowSubLines();

			foreach (var item in InternalItems)
			{
				// This is applied to every row, including sub rows, from the stored preference.
				item.IsShownSubItems = subLines;
			}
		}

		/// <summary>
		/// Updates the has show able sub items of one item to prevent updating and reapplying the layout with undesired colors.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="items">The items.</param>
		protected void UpdateHasShowAbleSubItems(T item, IEnumerable<T> items)
		{
			if (item != null)
			{
				var hasSubItems = GetSubItemsOfItems(item, items).Any();
				item.HasShowAbleSubItems = hasSubItems;
				// Expansion follows existence: a main row with sub rows is expanded, one without
				// is collapsed.
				item.IsShownSubItems = hasSubItems;
			}
		}

		/// <summary>
		/// Updates the has show able sub items of all items when the collection view is set.
		/// </summary>
		protected void UpdateHasShowAbleSubItemsOfAllItems()
		{
			if (Items != null)
			{
				UpdateShowAblePropertiesOfItems(InternalItems);
			}
		}

		/// <summary>
		/// Called when [change color command execute].
		/// </summary>
		/// <param name="item">The item.</param>
		internal virtual void ChangeColorCommandExecute(TableBaseItemVM item)
		{
		}

		/// <summary>
		/// Called when [paste item command can execute].
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns>Value of CommandExecuted</returns>
		protected virtual bool OnPasteItemCommandCanExecute(ITableBaseItemVM parameter)
		{
			return Clipboard.ContainsData(CopyPasteFormatString);
		}

		/// <summary>
		/// Determines whether the copy command can be executed for several items.
		/// </summary>
		/// <param name="list">selected Items</param>
		private bool CopyItemContextCommandCanExecute(IList list)
		{
			// This returns false for an empty list or one with no TableBaseItemVM; otherwise it
			// returns true only if the command accepts every item.
			bool commandExecuted = false;
			foreach (var itemVm in list.OfType<TableBaseItemVM>())
			{
				commandExecuted = CopyItemCommand.CanExecute(itemVm);
				if (!commandExecuted)
				{
					break;
				}
			}

			return commandExecuted;
		}

		/// <summary>
		/// Executing the copy command for several items.
		/// </summary>
		/// <param name="list">selected Items</param>
		private void CopyItemContextCommandExecute(IList list)
		{
			foreach (var itemVm in list.OfType<TableBaseItemVM>())
			{
				CopyItemCommand.Execute(itemVm);
			}
		}

		/// <summary>
		/// Determines whether the AddSubItem Command can be executed for several TableItemVM
		/// </summary>
		/// <param name="list">Selected Elements from Table</param>
		private bool OnAddSubItemContextCommandCanExecute(IList list)
		{
			// This uses the same all-or-nothing rule as copy: false when empty, true only if every
			// selected row accepts a sub row.
			bool commandExecuted = false;
			foreach (var itemVm in list.OfType<TableBaseItemVM>())
			{
				commandExecuted = AddSubItemCommand.CanExecute(itemVm);
				if (!commandExecuted)
				{
					break;
				}
			}

			return commandExecuted;
		}

		/// <summary>
		/// Inits and Executes the AddSubItem Command for several TableItemVM
		/// </summary>
		/// <param name="list">Selected Elements from Table</param>
		private void OnAddSubItemContextCommandExecute(IList list)
		{
			// The selection is copied first because adding sub rows changes the grid, and with it
			// the live selection list, during the loop.
			object[] objArray = new object[list.Count];
			list.CopyTo(objArray, 0);

			// All sub rows added in one context command form a single merged transaction.
			using (new MergedTransaction())
			{
				for (int iI = 0; iI < objArray.Count(); iI++)
				{
					if (objArray[iI] is TableBaseItemVM && AddSubItemCommand.CanExecute(objArray[iI]))
					{
						AddSubItemCommand.Execute(objArray[iI]);
					}
				}
			}
		}

		/// <summary>
		/// Determines whether remove item context command is can be executed.
		/// </summary>
		/// <param name="list">TargetItems</param>
		/// <returns>True if item can be remooved</returns>
		private bool RemoveItemContextCommandCanExecute(IList list)
		{
			// Unlike copy and paste, removal is offered if at least one selected row can be
			// removed; PreviewDeleteItems filters out the rest later.
			return list.OfType<TableBaseItemVM>().Any(itm => RemoveItemCommand.CanExecute(itm));
		}
		/// <summary>
		/// Determines whether paste item context command can be executed.
		/// </summary>
		/// <param name="list">selected items</param>
		/// <returns>
		///   <c>true</c> if ContextCommand can be executed otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool PasteItemContextCommandCanExecute(IList list)
		{
			// The same all-or-nothing rule as copy: an empty selection disables paste.
			bool commandExecuted = false;
			foreach (var itemVm in list.OfType<TableBaseItemVM>())
			{
				commandExecuted = PasteItemCommand.CanExecute(itemVm);
				if (!commandExecuted)
				{
					break;
				}
			}

			return commandExecuted;
		}
		/// <summary>
		/// Executes paste item context command for the selected items.
		/// </summary>
		/// <param name="list">The list.</param>
		protected virtual void PasteItemContextCommandExecute(IList list)
		{
			// Copied for the same reason as in the add-sub-item command: a paste can change the
			// selection while the loop runs. Unlike the other context commands, each entry is
			// passed through unfiltered, so CanExecute is not re-checked for every item.
			object[] objArray = new object[list.Count];
			list.CopyTo(objArray, 0);
			for (int iI = 0; iI < objArray.Count(); iI++)
			{
				PasteItemCommand.Execute(objArray[iI]);
			}
		}

		/// <summary>
		/// Deletes the items in the context menu.
		/// </summary>
		/// <param name="list">Selected Items</param>
		protected virtual void RemoveItemContextCommandExecute(IList list)
		{
			// The incoming list is typically the grid's live selection; filtering it through
			// PreviewDeleteItems into a new list means removing rows below cannot change the list
			// being iterated. Rows that are in use, and main rows whose sub rows are in use, drop
			// out here, and a cancelled dialog empties the result.
			IList deleteAbleItems = list;
			deleteAbleItems = PreviewDeleteItems(deleteAbleItems.OfType<T>().ToList(), true);

			if (deleteAbleItems.Count > 0 && Items != null)
			{
				// All removals share one transaction, so the whole multi-row delete is undone as a
				// single step.
				using (new TransactionUnit((TransactionId)60061, true))
				{
					// use for-loop, because in foreach after Remove command throws exception, because collection was changed
					for (int iI = 0, count = deleteAbleItems.Count; iI < count; iI++)
					{
						var item = deleteAbleItems[iI];

						// New placeholder might be present in grid and must not be removed
						if (item != CollectionView.NewItemPlaceholder)
						{
							Items.Remove(item);
						}
					}
				}
			}
		}
	}
}
