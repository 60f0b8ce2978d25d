/*
 * Backs a grid for a range-attribute table. It wraps each table item in a
 * TableItemRangeAttributeWrapperViewModel, shows the wrappers through a ListCollectionView sorted
 * by main index and then sub index, and defines the grid's columns. It also offers commands that
 * add a group entry with its first sub entry, add a sub entry, or paste clipboard entries as sub
 * entries of the selected row. New keys come from the data table's GetNextFreeMainKey and
 * GetNextFreeSubKey, and every insertion goes through TableBaseViewModel.AddItem. The constructor
 * fixes the setup order: the stitch-length source first, then the sorted view and commands, then
 * the existing items, and the columns last.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
	[HelpTopic(HelpTopicId.TableControl_RangeAttribute)]
	public class TableRangeAttributeControlViewModel : TableBaseControlViewModel<ITableRefRangeAttribute, ITableItemRefRangeAttribute, ITableItemRangeAttributeViewModel, TableItemRangeAttributeWrapperViewModel>
	{
		#region Fields

		/// <summary>
		/// Grid control set from outside; its setter hands the grid this view model's
		/// PreviewDeleteItems.
		/// </summary>
		private TableDataGridBase dataGridControl;

		#endregion

		#region Constructors

		/// <summary>
		/// Builds the view model in a fixed order, and the columns are created only after the items
		/// are in place.
		/// </summary>
		public TableRangeAttributeControlViewModel(ITableRangeAttributeViewModel tableBaseViewModel)
			: base(tableBaseViewModel)
		{
			// When the presenter is not an ISingleShape, TableStitchLengthViewModel stays null,
			// and StitchLengthItems then offers only the empty entry.
			var shape = tableBaseViewModel.DataTable.Presenter as ISingleShape;

			if (shape != null)
			{
				var shapeDataViewModel = ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(shape.ShapeData);

				TableStitchLengthViewModel = shapeDataViewModel.TableStitchLengthViewModel;
			}

			// Sorts by MainIndex and breaks ties by SubIndex, so wrappers with indices (2,0),
			// (1,1), (1,0) appear as (1,0), (1,1), (2,0).
			this.ListCollectionView = new ListCollectionView(InternalItems);
			this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.ItemViewModel.MainIndex), ListSortDirection.Ascending));
			this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.ItemViewModel.SubIndex), ListSortDirection.Ascending));

			// Both list commands take the grid's selected items as an IList, and they can execute
			// only when that list holds at least one wrapper.
			this.AddSubItemCommand = new ActionCommand<IList>(this.OnAddSubItemCommandExecute, this.OnAddSubItemCommandCanExecute);
			this.PasteAsNewSubItemCommand = new ActionCommand<IList>(this.OnPasteAsNewSubItemCommandExecute, this.OnPasteAsNewSubItemCommandCanExecute);

			this.AddGroupItemCommand = new ActionCommand(this.OnAddGroupItemCommandExecute);

			// Items already present in TableBaseViewModel are passed to the collection-changed
			// handler as one Add event, so they are handled like items added later.
			this.OnTableBaseItemsChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));

			// Columns are built last, after the commands and the sorted view exist.
			this.CreateColumns();
		}

		#endregion

		#region Properties

		public ActionCommand AddGroupItemCommand { get; }
		public ActionCommand<IList> AddSubItemCommand { get; }

		/// <summary>
		/// Assigning the same control again does nothing. A different control gets the
		/// PreviewDeleteItems hook at once.
		/// </summary>
		public TableDataGridBase DataGridControl
		{
			get
			{
				return this.dataGridControl;
			}
			set
			{
				if (!Equals(this.DataGridControl, value))
				{
					this.dataGridControl = value;
					this.dataGridControl.PreviewDeleteItems = this.PreviewDeleteItems;
				}
			}
		}

		/// <summary>
		/// Checked on every read against the EditRelease right, so the value is not cached and this
		/// getter raises no change notification.
		/// </summary>
		public bool IsKwEnabled
		{
			get
			{
				return AccessSecurity.IsRightGranted(SecurityRights.EditRelease);
			}
		}

		public ListCollectionView ListCollectionView { get; }
		public ActionCommand<IList> PasteAsNewSubItemCommand { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Adds the nine columns in the order of RangeAttributeColumns, then turns off user sorting
		/// for all of them so the rows keep the MainIndex/SubIndex order.
		/// </summary>
		internal sealed override void CreateColumns()
		{
			// Schlüssel.
			this.ColumnsSource.Add(new TextColumnPropertyWrapper(RangeAttributeColumns.Key)
			{
				Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.Key),
				CellProperties = { CanUserEdit = false },
				ColumnProperties =
				{
					LocalizedName = "KEY",
					TranslationToolTipKey = "Key",
					IsAvailableInHeaderContextMenu = false,
					IsVisible = this.IsKeyColumnShown
				}
			});

			// Unterelement Bezeichnung.
			this.ColumnsSource.Add(new TextColumnPropertyWrapper(RangeAttributeColumns.Description)
			{
				Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.Description),
				TextBlockStyle = "GroupHeaderTextBlockStyle",
				ColumnProperties =
				{
					TranslationKey = "DescriptionHeaderTables",
					TranslationToolTipKey = "DescriptionTooltipTables"
				}
			});

			// Spalte 'Reihenarten'.
			ITargetRowKindItemViewModel dummyItem2 = null;

			// dummyItem2 is a null local used only inside the expression that yields the Value
			// property name. Visibility and enabling are bound to IsGroupItem.
			this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RangeAttributeColumns.TargetRowKind)
			{
				Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.TargetRowKind),
				ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.TargetRowKindViewModel.Items),
				SelectedValuePath = Property.NameOf(() => dummyItem2.Value),
				ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.TargetRowKindTemplateSelector,
				CellProperties =
				{
					// Bei Gruppeneinträgen ist die Combobox nicht gefüllt.
					IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem),
					IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem)
				},
				ColumnProperties =
				{
					TranslationKey = "TargetRowsHeaderTable",
					TranslationToolTipKey = "TargetRowsTableTooltip"
				}
			});

			// Spezifische Reihe von.
			this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RangeAttributeColumns.FirstSpecificRow)
			{
				Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.FirstSpecificRow),
				DecimalPlaces = 0,
				MaxValue = ValueRanges.Table_RangeAttribute_FirstSpecificRow_MaxValue,
				MinValue = ValueRanges.Table_RangeAttribute_FirstSpecificRow_MinValue,
				StepSize = 1,
				CellProperties =
				{
					HorizontalAlignment = HorizontalAlignment.Right,
					// Bei Gruppeneinträgen ist das Eingabefeld nicht freigegeben.
					IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsEnabledInputFirstAndLastSpecifiedRow),
					IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsEnabledInputFirstAndLastSpecifiedRow)
				},
				ColumnProperties =
				{
					TranslationKey = "FirstSpecificRow",
					TranslationToolTipKey = "FirstSpecificRowTooltip"
				}
			});

			// Spezifische Reihe bis.
			this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RangeAttributeColumns.LastSpecificRow)
			{
				Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.LastSpecificRow),
				DecimalPlaces = 0,
				MaxValue = ValueRanges.Table_RangeAttribute_LastSpecificRow_MaxValue,
				MinValue = ValueRanges.Table_RangeAttribute_LastSpecificRow_MinValue,
				StepSize = 1,
				CellProperties =
				{
					HorizontalAlignment = HorizontalAlignment.Right,
					// Bei Gruppeneinträgen ist das Eingabefeld nicht freigegeben.
					IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsEnabledInputFirstAndLastSpecifiedRow),
					IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsEnabledInputFirstAndLastSpecifiedRow)
				},
				ColumnProperties =
				{
					TranslationKey = "LastSpecificRow",
					TranslationToolTipKey = "LastSpecificRowTooltip"
				}
			});

			// Spalte 'Farbe'.
			this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RangeAttributeColumns.ColorKey)
			{
				Binding = Property.NameOf(() => this.DummyItem.SelectedColorTypes),
				ComboBoxIsDropDownOpenBindingPath = Property.NameOf(() => this.DummyItem.SelectedColorTypes.ViewModel.IsDropDownOpen),
				ComboBoxItemTemplateSelector = "ColorTemplateSelector",
				ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.ColorTypes),
				ShowComboBoxAsMultiline = true,
				CanBeNull = false,
				CellProperties =
				{
					// Bei Gruppeneinträgen ist die Combobox nicht gefüllt.
					IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem),
					IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem)
				},
				ColumnProperties =
				{
					TranslationKey = "ColorTableHeader",
					TranslationToolTipKey = "ColorTableTooltip"
				}
			});

			// Spalte 'Füllen mit'.
			IKnittingElementSelectionItemViewModel dummy2 = null;

			// The selected value is matched by KeyOrId of the knitting-element entries, and the
			// item source is each row's own KnittingElementView.
			this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RangeAttributeColumns.FillElement)
				{
					Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.FillElement),
					ComboBoxItemContainerStyleSelectorRef = KnittingElementComboBoxSelectorResource.KnittingElementContainerTemplateSelector,
					ComboBoxItemTemplateSelectorRef = KnittingElementComboBoxSelectorResource.KnittingElementComboBoxDataTemplateSelector,
					ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.KnittingElementComboBoxHelper.KnittingElementView),
					SelectedValuePath = Property.NameOf(() => dummy2.KeyOrId),
					CellProperties =
					{
						// Bei Gruppeneinträgen ist die Combobox nicht gefüllt.
						IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem),
						IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem)
					},
					ColumnProperties =
					{
						TranslationKey = "Tables_PatternRangeTable_Column_KnittingElement",
						TranslationToolTipKey = "Tables_PatternRangeTable_Column_KnittingElement_ToolTip"
					}
				});

			// Spalte 'Maschenlänge',
			// Spalte 'Maschenlänge (h)',
			ITableItemStitchLengthViewModel dummy3 = null;

			// The front and rear stitch-length columns share the parent's StitchLengthItems list
			// and the TableStitchLengthViewModel headline, and both match items by Key. Only the
			// bound key and the header icon differ.
			this.ColumnsSource.Add(new HeadLineComboBoxColumnPropertyWrapper(RangeAttributeColumns.StitchLengthFrontKey)
			{
				Binding = Property.NameOf(() => this.DummyItem.StitchLengthFrontKey),
				ComboBoxItemTemplateSelector = "StitchLengthTemplateSelector",
				ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.ParentViewModel.StitchLengthItems),
				HeadLineComboBoxTemplate = "StitchLengthHeadLineDataTemplate",
				HeadLineBinding = Property.NameOf(() => this.DummyItem.ParentViewModel.TableStitchLengthViewModel),
				SelectedValuePath = Property.NameOf(() => dummy3.Key),
				CellProperties =
				{
					// Bei Gruppeneinträgen ist die Combobox nicht gefüllt.
					IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem),
					IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem)
				},
				ColumnProperties =
				{
					HeaderIconResource = "StitchLengthFront16",
					TranslationKey = "StitchLengthTableHeader",
					TranslationToolTipKey = "StitchLengthTableTooltip"
				}
			});

			this.ColumnsSource.Add(new HeadLineComboBoxColumnPropertyWrapper(RangeAttributeColumns.StitchLengthRearKey)
			{
				Binding = Property.NameOf(() => this.DummyItem.StitchLengthRearKey),
				ComboBoxItemTemplateSelector = "StitchLengthTemplateSelector",
				ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.ParentViewModel.StitchLengthItems),
				HeadLineComboBoxTemplate = "StitchLengthHeadLineDataTemplate",
				HeadLineBinding = Property.NameOf(() => this.DummyItem.ParentViewModel.TableStitchLengthViewModel),
				SelectedValuePath = Property.NameOf(() => dummy3.Key),
				CellProperties =
				{
					// Bei Gruppeneinträgen ist die Combobox nicht gefüllt.
					IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem),
					IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsGroupItem)
				},
				ColumnProperties =
				{
					HeaderIconResource = "StitchLengthRear16",
					TranslationKey = "StitchLengthTableHeader",
					TranslationToolTipKey = "StitchLengthTableTooltip"
				}
			});

			// Runs after every column has been added, so it covers each entry in ColumnsSource.
			foreach (NewColumnPropertyWrapper columnPropertyWrapper in this.ColumnsSource)
			{
				columnPropertyWrapper.ColumnProperties.CanUserSort = false;
			}
		}

		/// <summary>
		/// Stays null when the table's presenter is not an ISingleShape.
		/// </summary>
		public ITableStitchLengthViewModel TableStitchLengthViewModel { get; }

		#endregion

		#region Others

		/// <summary>
		/// Builds a new list on each read: an empty entry first, then Direct items by key, then a
		/// null entry and Index items by key if any exist. Example: Direct keys 3 and 1 with Index
		/// key 5 give [empty, 1, 3, null, 5]. Without Index items there is no null entry.
		/// </summary>
		public IEnumerable<ITableItemStitchLengthViewModel> StitchLengthItems
		{
			get
			{
				var result = new List<ITableItemStitchLengthViewModel>();

				// Leer.
				var itemV = new DefaultTableItemStitchLenghtViewModel { Key = Key16.Empty, IndicatorText = string.Empty, ItemColor = new DataColor(System.Windows.Media.Colors.Transparent), Description = string.Empty };

				result.Add(itemV);

				// Without a stitch-length source, only the empty entry is returned.
				if (this.TableStitchLengthViewModel == null)
				{
					return result;
				}

				// Reale Maschenlängen.
				result.AddRange(this.TableStitchLengthViewModel.Items.Where(itm => itm.ItemType == TableItemStitchLengthType.Direct).OrderBy(itm => itm.Key));

				// Virtuelle Maschenlängen.
				var vStitchLenghts = this.TableStitchLengthViewModel.Items.Where(itm => itm.ItemType == TableItemStitchLengthType.Index).ToList();

				if (vStitchLenghts.Any())
				{
					// The null entry is placed between the direct and the index stitch lengths.
					result.Add(null);

					result.AddRange(vStitchLenghts.OrderBy(itm => itm.Key));
				}

				return result;
			}
		}

		/// <summary>
		/// Copies the pasted field values into the wrapper's existing item. Key is not among them,
		/// so the target keeps its own key.
		/// </summary>
		protected override void CopyDataItemToItem(ITableItemRefRangeAttribute clipboardItem, TableItemRangeAttributeWrapperViewModel wrapperItem)
		{
			wrapperItem.ItemViewModel.Description = clipboardItem.Description;
			wrapperItem.ItemViewModel.ItemColor = clipboardItem.ItemColor;
			wrapperItem.ItemViewModel.ColorKey = clipboardItem.ColorKey;
			wrapperItem.ItemViewModel.KnittingRangeTypeKey = clipboardItem.KnittingRangeTypeKey;
			wrapperItem.ItemViewModel.FillElement = clipboardItem.FillElement;
			wrapperItem.ItemViewModel.FirstSpecificRow = clipboardItem.FirstSpecificRow;
			wrapperItem.ItemViewModel.LastSpecificRow = clipboardItem.LastSpecificRow;
			wrapperItem.ItemViewModel.SpecificRows = clipboardItem.SpecificRows;
			// Existing control data is cleared first, so values from the target item do not mix
			// with the pasted ones. Each pasted value goes through LanvemexClone before it is set.
			wrapperItem.ItemViewModel.ClearAllControlData();

			foreach (IControlDataBaseRw item in clipboardItem.ControlDataValues)
			{
				// The cast requires each control-data value to implement ILanvemexCloneable; any
				// other value throws InvalidCastException.
				var controlData = ((ILanvemexCloneable<IControlDataBaseRw>)item).LanvemexClone();
				wrapperItem.ItemViewModel.SetControlDataValue(controlData);
			}
		}

		/// <summary>
		/// Format name used by the paste command both to test the clipboard and to read from it.
		/// </summary>
		protected override string GetCopyPasteFormat()
		{
			return "TableRangeAttributeIndex";
		}

		/// <summary>
		/// Returns a snapshot list of all wrappers with no filtering, so later changes to
		/// InternalItems do not alter it.
		/// </summary>
		protected override IList<TableItemRangeAttributeWrapperViewModel> GetVisibleItems()
		{
			return this.InternalItems.ToList();
		}

		/// <summary>
		/// Unlike the group and sub-item commands, this sets no key and no IsUsedForSave before
		/// adding.
		/// </summary>
		protected override void OnAddItemCommandExecute()
		{
			var tableItem = this.TableBaseViewModel.CreateItem();
			this.TableBaseViewModel.AddItem(tableItem);
		}

		/// <summary>
		/// Each new table item gets a wrapper that keeps this control view model as its owner.
		/// </summary>
		protected override TableItemRangeAttributeWrapperViewModel OnItemAdded(ITableItemRangeAttributeViewModel newItem)
		{
			return new TableItemRangeAttributeWrapperViewModel(this, newItem);
		}

		protected override void SetParentToItem(TableItemRangeAttributeWrapperViewModel newWrapper)
		{
			newWrapper.SetParent(this);
		}

		/// <summary>
		/// The sub key is derived from the main key before either item is added. The group entry is
		/// then added before its sub entry, and both are marked IsUsedForSave.
		/// </summary>
		private void OnAddGroupItemCommandExecute()
		{
			var mainItem = this.TableBaseViewModel.CreateItem();
			mainItem.Key = this.TableBaseViewModel.DataTable.GetNextFreeMainKey();
			mainItem.IsUsedForSave = true;

			var subItem = this.TableBaseViewModel.CreateItem();
			subItem.IsUsedForSave = true;
			subItem.Key = this.TableBaseViewModel.DataTable.GetNextFreeSubKey(mainItem.Key);

			// Gruppeneintrag anhängen.
			this.TableBaseViewModel.AddItem(mainItem);

			// Einzelner Eintrag anhängen.
			this.TableBaseViewModel.AddItem(subItem);
		}

		private bool OnAddSubItemCommandCanExecute(IList parameter)
		{
			return parameter.OfType<TableItemRangeAttributeWrapperViewModel>().Any();
		}

		/// <summary>
		/// Only the first selected wrapper is used. Its key is passed as the main key for the new
		/// sub key, whether that row is a group entry or not.
		/// </summary>
		private void OnAddSubItemCommandExecute(IList parameter)
		{
			var selectedWrapperItem = parameter.OfType<TableItemRangeAttributeWrapperViewModel>().FirstOrDefault();

			if (selectedWrapperItem != null)
			{
				var newSubitem = this.TableBaseViewModel.CreateItem(); // Einzelner Eintrag 
				newSubitem.IsUsedForSave = true;
				newSubitem.Key = this.TableBaseViewModel.DataTable.GetNextFreeSubKey(selectedWrapperItem.ItemViewModel.Key);

				this.TableBaseViewModel.AddItem(newSubitem);
			}
		}

		/// <summary>
		/// Requires both clipboard data in this table's format and at least one selected wrapper.
		/// </summary>
		private bool OnPasteAsNewSubItemCommandCanExecute(IList parameter)
		{
			return Clipboard.ContainsData(this.GetCopyPasteFormat()) && parameter.OfType<TableItemRangeAttributeWrapperViewModel>().Any();
		}

		/// <summary>
		/// Pastes every clipboard entry as a new sub entry under the first selected row, inside one
		/// TransactionUnit. Nothing is added if the clipboard holds no data in this format or if
		/// Load returns false.
		/// </summary>
		private void OnPasteAsNewSubItemCommandExecute(IList parameter)
		{
			var selectedWrapperItem = parameter.OfType<TableItemRangeAttributeWrapperViewModel>().FirstOrDefault();

			if (selectedWrapperItem != null)
			{
				CopyPasteFormat<ITableItemRefRangeAttribute> copyFormat = null;

				// The clipboard is checked again here, because its content can change between the
				// can-execute check and this execution.
				if (Clipboard.ContainsData(this.GetCopyPasteFormat()))
				{
					copyFormat = new CopyPasteFormat<ITableItemRefRangeAttribute>(WrapperType.MainItem);
				}

				if (copyFormat != null)
				{
					// The clipboard data is cast to string and parsed as XML: a non-string value
					// throws InvalidCastException, and text that is not XML makes XElement.Parse
					// throw.
					var clipboardXml = XElement.Parse((string)Clipboard.GetData(this.GetCopyPasteFormat()));

					if (copyFormat.Load(clipboardXml, this.TableBaseViewModel.DataTable))
					{
						using (var unit = new TransactionUnit(TransactionId.PatternTablePasteGroupItem, true))
						{
							// CopyTo fills the new item first, and then its key is replaced.
							// GetNextFreeSubKey is called again for each entry, after the previous
							// entry was added.
							foreach (ITableItemRefRangeAttribute clipboardItem in copyFormat.Items)
							{
								var newSubitem = this.TableBaseViewModel.CreateItem();
								clipboardItem.CopyTo(newSubitem, false);
								newSubitem.Key = this.TableBaseViewModel.DataTable.GetNextFreeSubKey(selectedWrapperItem.ItemViewModel.Key);
								this.TableBaseViewModel.AddItem(newSubitem);
							}
						}
					}
				}
			}
		}

		#endregion

		#region RangeAttributeColumns enum

		/// <summary>
		/// Column identifiers passed to the column wrappers, listed in the order CreateColumns adds
		/// them.
		/// </summary>
		private enum RangeAttributeColumns
		{
			/// <remarks> Erste Spalte ist Pflicht! </remarks>
			Key,
			Description,
			TargetRowKind,
			FirstSpecificRow,
			LastSpecificRow,
			ColorKey,
			FillElement,
			StitchLengthFrontKey,
			StitchLengthRearKey
		}

		#endregion
	}
}
