/*
 * Binds a shape's stitch density table to a WPF data grid: it keeps a wrapper collection
 * (StitchDensityItems) in step with the model's item list, sorts it by Key through a live-sorting
 * collection view and defines the grid's columns. Changes flow both ways: model adds, removes and
 * resets update the wrappers, and wrappers added or removed from the grid's side are sent back to
 * the model. Ribbon commands add, remove, copy and paste rows through the clipboard as XML in a
 * private format, and save or load .sdtpl template files whose densities are stored per 10 cm and
 * scaled to the shape's StitchDensityTo. When the hand-knitting flag changes, each wrapper is
 * updated and two column headers switch between their rows and courses labels. Cleanup must be
 * called to detach the three handlers attached in the constructor.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.Tables
{
	using ColumnSource = System.Collections.ObjectModel.ObservableCollection<Lanvemex.Components.UI.BasicControls.Controls.DataGrid.NewColumnPropertyWrapper>;

	[HelpTopic(HelpTopicId.TableControl_StitchDensity)]
	public class StitchDensityTableViewModel : ViewModelBase
	{
		/// <summary>
		/// Backing field for StitchDensityTable; it stays null until the view assigns a grid, and
		/// the setter never puts null back into it.
		/// </summary>
		private TableDataGridBase table = null;

		/// <summary>
		/// Gets a value indicating whether the column header context menu is allowed for the current table.
		/// </summary>
		public bool ShowColumnHeaderContextMenu { get; } = true;

		/// <summary>
		/// Supplies the min and max values that CreateColumns puts on the numeric columns.
		/// </summary>
		public IValueRangesDistributor ValueRanges { get; } = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

		/// <summary>
		/// Order matters: the model wrappers are built before OnItemsCollectionChanged is attached,
		/// and the collection view is created on the already filled StitchDensityItems.
		/// </summary>
		public StitchDensityTableViewModel()
		{
			var topLevelDataPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter;
			IShapeData shapeData = null;

			if (topLevelDataPresenter is IShapeData dataPresenter)
			{
				shapeData = dataPresenter;
			}
			// Checked after the IShapeData test, so a presenter that is also pattern data uses its
			// Shapes instead of itself; if it is neither, null reaches the factory.
			if (topLevelDataPresenter is IPatternData patternDataPresenter)
			{
				shapeData = patternDataPresenter.Shapes;
			}
			ShapeDataViewModel = ViewModelFactory.ViewModel.Factory.GetShapeDataViewModel(shapeData);
			TableStitchDensityViewModel = ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel;
			CreateColumns();
			StitchDensityItems = new ObservableCollection<TableItemStitchDensityWrapperViewModel>();
			TableStitchDensityViewModel.Items.AddCollectionChanged(OnTableStitchDensityItemCollectionChanged);
			// Replays the model's current items as one Add event, so rows that existed before this
			// view model was created get wrappers through the same code path as later additions.
			OnTableStitchDensityItemCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableStitchDensityViewModel.Items));
			// Attached only after the initial fill, so wrappers created for existing model items
			// do not pass through the handler that writes grid changes back to the model.
			StitchDensityItems.CollectionChanged += OnItemsCollectionChanged;
			CollectionView = new ExtendedListCollectionView(StitchDensityItems);
			// Sorting by Key is only enabled when the view supports live sorting; otherwise rows
			// keep insertion order.
			if (CollectionView.CanChangeLiveSorting)
			{
				TableItemStitchDensityWrapperViewModel dummyItem = null;

				CollectionView.SortDescriptions.Add(new SortDescription(Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.Key), ListSortDirection.Ascending));
				CollectionView.IsLiveSorting = true;
			}
			// Only the hand-knitting flag is acted on in the handler; other grading property
			// changes are ignored.
			ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged += OnGradingPropertiesChanged;
			// Builds ColumnsSource again as a new collection, which replaces the one made earlier
			// in the constructor.
			CreateColumns();
			InitCommands();
		}

		public ActionRibbonCommand AddItemCommand { get; private set; }
		public ExtendedListCollectionView CollectionView { get; set; }

		/// <summary>
		/// Built fresh on every get, listing only the columns flagged as available in the header
		/// context menu; it is empty while no grid is assigned.
		/// </summary>
		public ColumnHeaderItemList ColumnHeaderItemList
		{
			get
			{
				var itemList = new ColumnHeaderItemList();
				if (StitchDensityTable != null)
				{
					foreach (var col in StitchDensityTable.Columns)
					{
						var columnWrapper = DataGridHelper.GetColumnPropertyWrapper(col, StitchDensityTable);
						if (columnWrapper.ColumnProperties.IsAvailableInHeaderContextMenu)
						{
							itemList.Add(new Lanvemex.Components.UI.BasicControls.Controls.DataGrid.ColumnHeaderItem(columnWrapper));
						}
					}
				}
				return itemList;
			}
		}

		public ColumnSource ColumnsSource { get; set; }

		public ActionRibbonCommand CopyItemCommand { get; private set; }

		public ActionRibbonCommand LoadTemplateCommand { get; private set; }

		public ActionRibbonCommand PasteAsNewItemCommand { get; private set; }

		public ActionRibbonCommand PasteItemCommand { get; private set; }

		public ActionRibbonCommand<IEnumerable> RemoveItemCommand { get; private set; }

		public ActionRibbonCommand SaveTemplateCommand { get; private set; }
		public IShapeDataViewModel ShapeDataViewModel { get; }
		public ObservableCollection<TableItemStitchDensityWrapperViewModel> StitchDensityItems { get; }

		/// <summary>
		/// Set by the view; assigning a grid immediately applies the hand-knitting dependent header
		/// names, because SetNewColumnNames does nothing without a grid.
		/// </summary>
		public TableDataGridBase StitchDensityTable
		{
			get
			{
				return table;
			}
			set
			{
				if (value != null)
				{
					table = value;
					SetNewColumnNames();
				}
			}
		}

		public ITableStitchDensityViewModel TableStitchDensityViewModel { get; }

		internal string CopyPasteFormatString
		{
			get
			{
				// Note: Do not change! See output selection dialog copy paste.
				return "Table_StitchDensity";
			}
		}

		/// <summary>
		/// Undoes the three subscriptions made in the constructor; without it the model and grading
		/// view models keep references to this instance.
		/// </summary>
		public override void Cleanup()
		{
			ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged -= OnGradingPropertiesChanged;
			TableStitchDensityViewModel.Items.RemoveCollectionChanged(OnTableStitchDensityItemCollectionChanged);
			StitchDensityItems.CollectionChanged -= OnItemsCollectionChanged;
		}

		/// <summary>
		/// The grid is retranslated before the property notifications are raised.
		/// </summary>
		public override void OnLanguageChanged()
		{
			base.OnLanguageChanged();
			StitchDensityTable?.TranslationChanged();
			OnAllPropertiesChanged();
		}

		/// <summary>
		/// Scales a template table, stored per 10 cm, in place to the shape's reference length:
		/// with StitchDensityTo 5, 24 needles become 24 × 5 / 10 = 12. A reference length of
		/// exactly 10 leaves the values untouched.
		/// </summary>
		private void CovertToDensityFrom10CmToActual(ITableRefStitchDensity tableRefStitchDensity, double actualStitchDensityTo)
		{
			if (!actualStitchDensityTo.Equals(10.0))
			{
				foreach (var item in tableRefStitchDensity)
				{
					item.Needles = item.Needles * (actualStitchDensityTo / 10.0);
					item.Rows = item.Rows * (actualStitchDensityTo / 10.0);
				}
			}
		}

		/// <summary>
		/// Inverse of CovertToDensityFrom10CmToActual, used before saving a template: with
		/// StitchDensityTo 5, 12 needles become 12 × 10 / 5 = 24. The table is changed in place.
		/// </summary>
		private void CovertToDensityTo10Cm(ITableRefStitchDensity tableRefStitchDensity, double actualStitchDensityTo)
		{
			if (!actualStitchDensityTo.Equals(10.0))
			{
				foreach (var item in tableRefStitchDensity)
				{
					item.Needles = item.Needles * (10.0 / actualStitchDensityTo);
					item.Rows = item.Rows * (10.0 / actualStitchDensityTo);
				}
			}
		}

		/// <summary>
		/// Defines the grid columns in display order as property wrappers; the bindings are taken
		/// from expressions on a null dummy item, which is only read for property names and never
		/// dereferenced.
		/// </summary>
		private void CreateColumns()
		{
			ColumnsSource = new ColumnSource();

			bool isAccessSecurity = AccessSecurity.IsRightGranted(SecurityRights.AccessDeveloperMode);
			TableItemStitchDensityWrapperViewModel dummyItem = null;

			// The read-only key column exists only when developer mode access is granted, so
			// column positions differ by user rights.
			if (isAccessSecurity)
			{
				ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
				{
					Binding = Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.ItemViewModel.Key),
					CellProperties =
					{
						CanUserEdit = false,
						HorizontalAlignment = HorizontalAlignment.Right,
					},
					ColumnProperties =
					{
						LocalizedName = "KEY",
						TranslationToolTipKey = "Key",
						IsAvailableInHeaderContextMenu = false
					}
				});
			}

			// Color column; it cannot be copied and sorts by the item's IsUsed flag rather than by
			// color.
			ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(DataGridCellTemplate.PopupButtonTemplate)
			{
				CustomDataTemplateRef = PopupButtonResource.ColorMeasurementTableDataTemplate,
				PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
				ColumnProperties =
				{
					CanUserResize = false,
					CanCopyContent = false,
					CanUserSort = true,
					SortMemberPath = Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.ItemViewModel.IsUsed),
					TranslationToolTipKey = "ColorTooltipTables",
					Width = new DataGridLength(34),
					IsAvailableInHeaderContextMenu = false
				}
			});

			ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
			{
				Binding = Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.ItemViewModel.Description),
				ColumnProperties =
				{
					TranslationKey = "DescriptionHeaderTables",
					TranslationToolTipKey = "DescriptionTooltipTables"
				}
			});

			ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				Binding = Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.Needles),
				DecimalPlaces = 2,
				CanBeNull = false,
				MaxValue = ValueRanges.Table_StitchDensity_Needles_MaxValue,
				MinValue = ValueRanges.Table_StitchDensity_Needles_MinValue,
				StepSize = 0.01,
				StringFormat = "0.00;0.00;",
				CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
				ColumnProperties =
				{
					TranslationKey = "Tables_StitchTable_Column_Needles",
					TranslationToolTipKey = "Tables_StitchTable_Column_NeedlesToolTip"
				}
			});

			ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				Binding = Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.Rows),
				DecimalPlaces = 2,
				CanBeNull = false,
				MaxValue = ValueRanges.Table_StitchDensity_Rows_MaxValue,
				MinValue = ValueRanges.Table_StitchDensity_Rows_MinValue,
				StepSize = 0.01,
				StringFormat = "0.00;0.00;",
				CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
				ColumnProperties =
				{
					TranslationKey = "NewGradingShapeDialog_StitchDensityHeightInRows",
					TranslationToolTipKey = "Tables_StitchTable_Column_RowsToolTip"
				}
			});

			ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				Binding = Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.ItemViewModel.NeedlesAfterKnitForChecking),
				DecimalPlaces = 2,
				CanBeNull = true,
				MaxValue = ValueRanges.Table_StitchDensity_Rows_MaxValue,
				MinValue = ValueRanges.Table_StitchDensity_Rows_MinValue,
				StepSize = 0.01,
				StringFormat = "0.00;0.00;",
				CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
				ColumnProperties =
				{
					TranslationKey = "Tables_StitchTable_Column_NeedlesAfterKnit",
					TranslationToolTipKey = "Tables_StitchTable_Column_NeedlesAfterKnitToolTip"
				}
			});

			ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
			{
				Binding = Lanvemex.Components.Infrastructure.Property.NameOf(() => dummyItem.RowsAfterKnitForChecking),
				DecimalPlaces = 2,
				CanBeNull = true,
				MaxValue = ValueRanges.Table_StitchDensity_Rows_MaxValue,
				MinValue = ValueRanges.Table_StitchDensity_Rows_MinValue,
				StepSize = 0.01,
				StringFormat = "0.00;0.00;",
				CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
				ColumnProperties =
				{
					TranslationKey = "Tables_StitchTable_Column_RowsAfterKnit",
					TranslationToolTipKey = "Tables_StitchTable_Column_RowsAfterKnitToolTip"
				}
			});
		}

		/// <summary>
		/// Returns the single row a context-menu command applies to, or null when the parameter
		/// covers no rows or more than one row. The non-generic IList test runs first, so any
		/// parameter implementing it is handled by that branch.
		/// </summary>
		private static TableItemStitchDensityWrapperViewModel GetContextMenuItem(IEnumerable parameter)
		{
			TableItemStitchDensityWrapperViewModel contextMenuItem = null;

			if (parameter is IList items)
			{
				if (items.Count == 1)
				{
					contextMenuItem = items[0] as TableItemStitchDensityWrapperViewModel;
				}
			}
			else
			{
				if (parameter is IList<DataGridCellInfo> cellItems)
				{
					// Several selected cells still count as one row when they all share the same
					// Item.
					if (cellItems.GroupBy(itm => itm.Item).Count() == 1)
					{
						contextMenuItem = cellItems[0].Item as TableItemStitchDensityWrapperViewModel;
					}
				}
			}
			return contextMenuItem;
		}

		/// <summary>
		/// Parses the private clipboard format written by OnCopyItemCommandExecute: each child
		/// element of the XML root becomes a new item created by the table and filled by Load. The
		/// items are not added to the table. The list is empty when the format is absent or the
		/// document has no root.
		/// </summary>
		private List<ITableItemRefStitchDensity> GetItemsFromClipboard()
		{
			var clipboardItemList = new List<ITableItemRefStitchDensity>();
			if (Clipboard.ContainsData(CopyPasteFormatString))
			{
				var tableData = ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.DataTable;
				using (var memoryStream = new MemoryStream((byte[])Clipboard.GetData(CopyPasteFormatString)))
				{
					// With XmlResolver set to null, the reader resolves no external resources
					// named in the clipboard XML.
					var itemRoot = XDocument.Load(new XmlTextReader(memoryStream) { XmlResolver = null }).Root;
					if (itemRoot != null)
					{
						foreach (var xItem in itemRoot.Elements())
						{
							var item = tableData.CreateItem();
							item.Load(xItem);
							clipboardItemList.Add(item);
						}
					}
				}
			}
			return clipboardItemList;
		}

		/// <summary>
		/// Only RemoveItemCommand has a can-execute check; the save and load template commands get
		/// an icon but no label key.
		/// </summary>
		private void InitCommands()
		{
			AddItemCommand =
				new ActionRibbonCommand(OnAddItemCommandExecute)
				{
					LabelTranslationKey = "AddMainRowTableControlContextMenu"
				};

			RemoveItemCommand =
				new ActionRibbonCommand<IEnumerable>(OnRemoveItemCommandExecute, OnRemoveItemCommandCanExecute)
				{
					LabelTranslationKey = "RemoveTableControlContextMenu",
					ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16", false).CreateBitmap(16, 16),
					ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16", false).CreateBitmap(32, 32)
				};

			CopyItemCommand =
				new ActionRibbonCommand(OnCopyItemCommandExecute)
				{
					LabelTranslationKey = "CopyTableControlContextMenu"
				};

			PasteItemCommand =
				new ActionRibbonCommand(OnPasteItemCommandExecute)
				{
					LabelTranslationKey = "PasteTableControlContextMenu"
				};

			PasteAsNewItemCommand =
				new ActionRibbonCommand(OnPasteAsNewItemCommandExecute)
				{
					LabelTranslationKey = "PasteNewRowTableControlContextMenu"
				};

			SaveTemplateCommand =
				new ActionRibbonCommand(OnSaveTemplateCommandExecute)
				{
					ImageSourceSmall = ImageLibrary.LoadVectorGraphic("FileSave16", false).CreateBitmap(16, 16)
				};

			LoadTemplateCommand =
				new ActionRibbonCommand(OnLoadTemplateCommandExecute)
				{
					ImageSourceSmall = ImageLibrary.LoadVectorGraphic("FileOpen16", false).CreateBitmap(16, 16)
				};
		}
		/// <summary>
		/// The item is only added to the model; the wrapper row appears through
		/// OnTableStitchDensityItemCollectionChanged. The transaction groups the add into one undo
		/// step.
		/// </summary>
		private void OnAddItemCommandExecute()
		{
			using (var transaction = new TransactionUnit(TransactionId.Table_StitchDensity_ItemAdd))
			{
				var newItem = TableStitchDensityViewModel.CreateItem();
				TableStitchDensityViewModel.AddItem(newItem);
			}
		}

		/// <summary>
		/// Copies the selected rows, sorted by Key, as an XML document with a TableItems root
		/// holding one StitchDensityItem per row, saved with the latest storage schema. Nothing is
		/// copied when no row is selected or no grid is assigned.
		/// </summary>
		private void OnCopyItemCommandExecute()
		{
			var cellItems = new List<TableItemStitchDensityWrapperViewModel>();
			if (StitchDensityTable != null)
			{
				var items = StitchDensityTable.SelectedItems.OfType<TableItemStitchDensityWrapperViewModel>().ToList();
				if (!items.Any())
				{
					return;
				}
				cellItems.AddRange(items.OrderBy(itm => itm.Key));

				using (var memoryStream = new MemoryStream())
				{
					var xmlDoc = new XDocument();
					var storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
					storageSchema.LoadLatestSchema();
					var itemRoot = new XElement("TableItems");
					xmlDoc.Add(itemRoot);

					foreach (var tableItem in cellItems)
					{
						var xItem = tableItem.ItemViewModel.DataItem.Save(storageSchema, new XElement("StitchDensityItem"));
						itemRoot.Add(xItem);
					}
					xmlDoc.Save(memoryStream);
					var data = memoryStream.ToArray();

					// The clipboard is cleared before the write, so a failed SetData leaves it
					// empty rather than holding older content.
					Clipboard.Clear();
					try
					{
						// Hint: For this special format, no data check is performed.
						Clipboard.SetData(CopyPasteFormatString, data);
					}
					catch (Exception)
					{
						// Note: We are not able to track this exception. It is better to ignore it. 
						// Hint: This may happen if two apps running in parallel are clearing and reading the clipboard.
						// eg. Macro-Player and Excel
					}
				}
			}
		}

		/// <summary>
		/// Called when [pattern grading properties changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs{GradingPropertiesDataProperties}" /> instance containing the event data.</param>
		private void OnGradingPropertiesChanged(object sender, EventArgs<GradingPropertiesDataProperties> e)
		{
			// For the hand-knitting flag each wrapper recalculates its values and the two affected
			// headers are renamed.
			GradingPropertiesDataProperties changedProperty = e.Argument;
			if (changedProperty == Components.Data.PatternData.Grading.GradingPropertiesDataProperties.IsHandKnittingMethod)
			{
				StitchDensityItems.ForEach(itm => itm.UpdateForHandKnitting());
				SetNewColumnNames();
			}
		}

		/// <summary>
		/// Writes changes made on the wrapper collection back to the model.
		/// </summary>
		private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					{
						// A wrapper without an ItemViewModel is a placeholder, such as a new grid
						// row; creating and adding a model item raises the model's Add event,
						// whose handler assigns the new item to the first placeholder.
						foreach (var item in e.NewItems.OfType<TableItemStitchDensityWrapperViewModel>())
						{
							if (item.ItemViewModel == null)
							{
								ITableItemRefStitchDensity newItem = TableStitchDensityViewModel.CreateItem();
								TableStitchDensityViewModel.AddItem(newItem);
							}
						}
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					{

						// Removing several rows at once is wrapped in one transaction so it is
						// undone as a single step.
						if (e.OldItems.Count > 1)
						{
							TransactionManagerHelper.UseTransaction(TransactionId.Table_StitchDensity_ItemRemoved, delegate
							{
								foreach (var item in e.OldItems.OfType<TableItemStitchDensityWrapperViewModel>())
								{
									TableStitchDensityViewModel.RemoveItem(item.ItemViewModel);
								}
							});
						}
						else
						{

							var items = e.OldItems.OfType<TableItemStitchDensityWrapperViewModel>().Select(itm => itm.ItemViewModel);
							TableStitchDensityViewModel.RemoveItem(items.First());
						}
						break;
					}
			}
		}

		/// <summary>
		/// Loads an .sdtpl template into a separate table object, converts it from per-10 cm values
		/// to the shape's StitchDensityTo, then copies values only onto existing rows with the same
		/// Key; template items with no matching Key are skipped and no rows are added. Only runs
		/// when the top-level presenter is shape data.
		/// </summary>
		private void OnLoadTemplateCommandExecute()
		{
			var shapedata = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
			if (shapedata != null)
			{
				var fileDialog = new CommonOpenFileDialog { EnsureFileExists = true, EnsurePathExists = true, EnsureValidNames = true, Multiselect = false };

				fileDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Tables_CommonSaveFileDialog_DialogFilterStitchDensity"].ToString(),
																  ".sdtpl"));
				fileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
				if (fileDialog.ShowDialog() == CommonFileDialogResult.Cancel)
				{
					return;
				}
				var fileName = fileDialog.FileName;
				DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(Path.GetDirectoryName(fileName));
				var xDoc = XDocument.Load(fileName);
				var tableRefPattern = DependencyInjectionFactory.GetInstance<ITableData>().TableOfRef<ITableRefStitchDensity>(TableKind.StitchDensity);
				// On a failed load an error box is shown and the current table stays unchanged.
				if (!tableRefPattern.Load(xDoc.Root))
				{
					MessageBox.Show((Translation["Tables_StitchDensity_FailToLoad"]).ToString(), (Translation["Tables_StitchDensity_FailToLoadMessageHeader"]).ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
					return;
				}
				CovertToDensityFrom10CmToActual(tableRefPattern, shapedata.Grading.GradingProperties.StitchDensityTo);
				foreach (var newItem in tableRefPattern)
				{
					var existingItem = StitchDensityItems.FirstOrDefault(
						  itm => Equals(itm.ItemViewModel.Key, newItem.Key));
					if (existingItem != null)
					{
						// In hand-knitting mode rows are halved: a template with 32 rows per 10 cm
						// and StitchDensityTo 5 gives 16 after conversion and 8 here. Needles are
						// not halved.
						existingItem.Rows = ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod ? newItem.Rows / 2 : newItem.Rows;
						existingItem.Needles = newItem.Needles;
						existingItem.ItemViewModel.ItemColor = newItem.ItemColor;
						existingItem.ItemViewModel.Description = newItem.Description;
					}
				}
			}
		}

		/// <summary>
		/// Appends one new item per clipboard entry, all in one transaction; with an empty or
		/// foreign clipboard the transaction adds nothing.
		/// </summary>
		private void OnPasteAsNewItemCommandExecute()
		{
			var clipboardItems = GetItemsFromClipboard();
			using (var transaction = new TransactionUnit(TransactionId.Table_StitchDensity_PasteItem))
			{
				foreach (var item in clipboardItems)
				{
					var newItem = ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.CreateItem();
					item.CopyTo(newItem, false);
					ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.AddItem(newItem);
				}
			}
		}

		/// <summary>
		/// Overwrites the selected rows, sorted by Key, with clipboard items in turn, wrapping
		/// round when the selection is larger. With three rows selected and two items copied, the
		/// rows get items 0, 1, 0. Nothing happens without a grid, a selection or clipboard items.
		/// </summary>
		private void OnPasteItemCommandExecute()
		{
			var cellItems = new List<TableItemStitchDensityWrapperViewModel>();
			if (StitchDensityTable != null)
			{
				var clipboardItems = GetItemsFromClipboard();
				var items = StitchDensityTable.SelectedItems.OfType<TableItemStitchDensityWrapperViewModel>().ToList();
				if (items.Count == 0 || clipboardItems.Count == 0)
				{
					return;
				}
				cellItems.AddRange(items.OrderBy(itm => itm.Key));
				int clipeBoardItemIndex = 0;
				using (var transaction = new TransactionUnit(TransactionId.Table_StitchDensity_PasteItem))
				{
					foreach (var item in cellItems)
					{
						var copyItem = clipboardItems[clipeBoardItemIndex];
						if (item != null)
						{
							item.ItemViewModel.ItemColor = copyItem.ItemColor;
							item.ItemViewModel.Description = copyItem.Description;
							item.ItemViewModel.NeedlesAfterKnitForChecking = copyItem.NeedlesAfterKnitForChecking;
							item.ItemViewModel.RowsAfterKnitForChecking = copyItem.RowsAfterKnitForChecking;
							// Rows are halved in hand-knitting mode here too, while needles are
							// copied as they are.
							item.Rows = ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod ? copyItem.Rows / 2 : copyItem.Rows;
							item.Needles = copyItem.Needles;
						}
						// Advances the clipboard index and starts again at 0 after the last item.
						clipeBoardItemIndex = clipeBoardItemIndex + 1 < clipboardItems.Count ? clipeBoardItemIndex + 1 : 0;
					}
				}
			}
		}

		/// <summary>
		/// Removal is allowed only for exactly one row whose item is not marked as used.
		/// </summary>
		private bool OnRemoveItemCommandCanExecute(IEnumerable parameter)
		{
			var item = GetContextMenuItem(parameter);
			if (item == null)
			{
				return false;
			}
			return !item.ItemViewModel.IsUsed;
		}

		private void OnRemoveItemCommandExecute(IEnumerable parameter)
		{
			var cell = GetContextMenuItem(parameter);
			if (cell != null)
			{
				using (var transaction = new TransactionUnit(TransactionId.Table_StitchDensity_ItemRemoved))
				{
					ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.RemoveItem(cell.ItemViewModel);
				}
			}
		}

		/// <summary>
		/// Saves the shape's stitch density table as an .sdtpl template with values converted to
		/// per 10 cm, so the file does not depend on the shape's StitchDensityTo. The default file
		/// name is the shape name without its file extension; only runs when the top-level
		/// presenter is shape data.
		/// </summary>
		private void OnSaveTemplateCommandExecute()
		{
			var shapedata = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
			if (shapedata != null)
			{

				var fileDialog = new CommonSaveFileDialog();
				fileDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Tables_CommonSaveFileDialog_DialogFilterStitchDensity"].ToString(),
																  ".sdtpl"));
				fileDialog.DefaultExtension = ".sdtpl";
				fileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
				// ".telrozo64" is stripped before ".telrozo". In the other order, "Coat.telrozo64" would
				// become "Coat64" instead of "Coat".
				fileDialog.DefaultFileName = shapedata.MetaData.Name.Replace(".telrozo64", string.Empty);
				fileDialog.DefaultFileName = fileDialog.DefaultFileName.Replace(".telrozo", string.Empty);
				fileDialog.DefaultFileName += ".sdtpl";
				if (fileDialog.ShowDialog() == CommonFileDialogResult.Cancel)
				{
					return;
				}
				DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(Path.GetDirectoryName(fileDialog.FileName));
				// Conversion is applied to the object returned by LanvemexClone, not to the
				// shape's table directly.
				var _tableStich = (ITableRefStitchDensity)shapedata.Grading.TableStitchDensity.LanvemexClone();
				CovertToDensityTo10Cm(_tableStich, shapedata.Grading.GradingProperties.StitchDensityTo);
				var storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
				storageSchema.LoadLatestSchema();
				var xDoc = new XDocument(new XDeclaration("1.0", "UTF-8", "true"));
				xDoc.WriteHeader();
				xDoc.Add(_tableStich.Save(storageSchema, new XElement("Table")));
				xDoc.Save(fileDialog.FileName);
			}
		}

		/// <summary>
		/// Mirrors model changes into StitchDensityItems; adds and removes on StitchDensityItems
		/// made here also raise OnItemsCollectionChanged.
		/// </summary>
		private void OnTableStitchDensityItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					{
						foreach (var item in e.NewItems.OfType<ITableItemStitchDensityViewModel>())
						{
							// A placeholder wrapper from a grid-added row is filled with the model
							// item instead of adding a second row for it.
							var replaceExistingItem = StitchDensityItems.Any(itm => itm.ItemViewModel == null);
							TableItemStitchDensityWrapperViewModel wrapperItem;
							if (replaceExistingItem)
							{
								wrapperItem = StitchDensityItems.First(itm => itm.ItemViewModel == null);
								wrapperItem.SetNewItem(this, item);
							}
							else
							{
								wrapperItem = new TableItemStitchDensityWrapperViewModel(this, item);
							}
							if (!replaceExistingItem)
							{
								StitchDensityItems.Add(wrapperItem);
							}
						}
						break;
					}
				case NotifyCollectionChangedAction.Remove:
					{
						foreach (var item in e.OldItems.OfType<ITableItemStitchDensityViewModel>())
						{
							// Wrappers are matched to removed model items with Equals on their
							// ItemViewModel; each matched wrapper is cleaned up before it leaves
							// the collection.
							var itemToRemove = StitchDensityItems.FirstOrDefault(itm => itm != null && itm.ItemViewModel.Equals(item));
							if (itemToRemove != null)
							{
								itemToRemove.Cleanup();
								StitchDensityItems.Remove(itemToRemove);
							}
						}
						break;
					}
				case NotifyCollectionChangedAction.Reset:
					{
						// Iterates over a copy because the loop removes from StitchDensityItems;
						// each removal is a separate Remove event.
						foreach (var item in StitchDensityItems.ToList())
						{
							item.Cleanup();
							StitchDensityItems.Remove(item);
						}
						break;
					}
				// Replace and Move are deliberately left without action.
				case NotifyCollectionChangedAction.Replace:
				case NotifyCollectionChangedAction.Move:
					break;
			}
		}

		/// <summary>
		/// Renames two headers according to the hand-knitting flag: with hand knitting a column
		/// labelled with the rows text gets the courses text and rows-after-knit becomes
		/// tours-after-knit; otherwise the texts are swapped the other way. A column is renamed
		/// only if its current LocalizedName matches exactly, so calling it again for the same mode
		/// changes nothing.
		/// </summary>
		private void SetNewColumnNames()
		{
			if (StitchDensityTable == null)
			{
				return;
			}
			string stitchDensityColumnInRows = (Translation["NewGradingShapeDialog_StitchDensityHeightInRows"]).ToString();
			string stitchDensityColumnInCourses = (Translation["NewGradingShapeDialog_StitchDensityHeightInCourses"]).ToString();
			string rowsAfterKnitColumn = (Translation["Tables_StitchTable_Column_RowsAfterKnit"]).ToString();
			string toursAfterKnitColumn = (Translation["Tables_StitchTable_Column_ToursAfterKnit"]).ToString();
			if (!ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod)
			{
				stitchDensityColumnInRows = (Translation["NewGradingShapeDialog_StitchDensityHeightInCourses"]).ToString();
				stitchDensityColumnInCourses = (Translation["NewGradingShapeDialog_StitchDensityHeightInRows"]).ToString();
				rowsAfterKnitColumn = (Translation["Tables_StitchTable_Column_ToursAfterKnit"]).ToString();
				toursAfterKnitColumn = (Translation["Tables_StitchTable_Column_RowsAfterKnit"]).ToString();
			}
			foreach (var columnWrapper in ColumnsSource)
			{
				// Finds the grid column created from this wrapper so its visible Header can be
				// updated together with the wrapper's LocalizedName.
				var column = StitchDensityTable.Columns.FirstOrDefault(
					   col => DataGridHelper.GetColumnPropertyWrapper(col, null) == columnWrapper);
				if (columnWrapper.ColumnProperties.LocalizedName == stitchDensityColumnInRows)
				{
					columnWrapper.ColumnProperties.LocalizedName = stitchDensityColumnInCourses;
					if (column != null)
					{
						column.Header = stitchDensityColumnInCourses;
					}
				}
				else if (columnWrapper.ColumnProperties.LocalizedName == rowsAfterKnitColumn)
				{
					columnWrapper.ColumnProperties.LocalizedName = toursAfterKnitColumn;
					if (column != null)
					{
						column.Header = toursAfterKnitColumn;
					}
				}
			}
		}
	}
}
