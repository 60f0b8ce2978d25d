using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// The knitting range table of a shape: one grid over the grading data's knitting range
    /// items, with copy and paste of the selected rows; the controller hands it the view's grid.
    /// The rows wrap the table's item view models, and their edits, pastes, additions and deletions
    /// go through the knitting range business; the selected row is the active grading view's
    /// selected knitting range.
    /// </summary>
    public class TableKnittingRangeControlViewModel : ViewModelBase
    {
        private readonly List<ITableItemRefBase> copiedItems = new List<ITableItemRefBase>();
        private readonly IShapeDataViewModel shapeDataViewModel;
        private TableDataGridBase dataGrid;

        public TableKnittingRangeControlViewModel(IShapeDataViewModel shapeDataViewModel)
        {
            this.shapeDataViewModel = shapeDataViewModel;
            this.TableKnittingRangeViewModel = shapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel;
            this.TableKnittingRangeViewModel.Items.AddCollectionChanged(this.OnTableKnittingRangeItemCollectionChanged);
            // Replays the items already in the table as one Add event, so every existing row gets
            // a wrapper before the grid binds.
            this.OnTableKnittingRangeItemCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.TableKnittingRangeViewModel.Items));

            this.AddItemCommand = new ActionRibbonCommand(this.OnAddItemCommandExecute) { LabelTranslationKey = "AddMainRowTableControlContextMenu" };
            this.CopyItemCommand = new ActionCommand(this.OnCopyItemCommandExecute, obj => this.DataGrid != null && this.DataGrid.SelectedItems.Count > 0);
            this.PasteItemCommand = new ActionCommand(this.OnPasteItemCommandExecute, obj => this.copiedItems.Count > 0 && this.DataGrid != null && this.DataGrid.SelectedItems.Count > 0);
        }

        public ActionRibbonCommand AddItemCommand { get; }

        public ActionCommand CopyItemCommand { get; }

        /// <summary>
        /// The view's grid; taking it sets its columns, rows, delete and selection.
        /// </summary>
        public TableDataGridBase DataGrid
        {
            get { return this.dataGrid; }
            set
            {
                this.dataGrid = value;
                if (value != null)
                {
                    value.ColumnsSource = CreateColumns();
                    value.ItemsSource = this.KnittingRangeItems;
                    value.DeleteItemsFunction = this.DeleteItems;
                    value.SelectedCellsChanged += this.OnDataGridSelectedCellsChanged;
                }
            }
        }

        /// <summary>
        /// The grid's rows: one wrapper for each knitting range item, whose edits go through the
        /// knitting range business.
        /// </summary>
        public ObservableCollection<TableItemKnittingRangeWrapperViewModel> KnittingRangeItems { get; } = new ObservableCollection<TableItemKnittingRangeWrapperViewModel>();

        public ActionCommand PasteItemCommand { get; }

        public ITableKnittingRangeViewModel TableKnittingRangeViewModel { get; }

        public override void Cleanup()
        {
            this.copiedItems.Clear();
            this.TableKnittingRangeViewModel.Items.RemoveCollectionChanged(this.OnTableKnittingRangeItemCollectionChanged);
            this.KnittingRangeItems.ForEach(itm => itm.Cleanup());
            base.Cleanup();
        }

        /// <summary>
        /// The index, description, the heights (stitches, cm, factor) and the rounding flag.
        /// </summary>
        private static ObservableCollection<NewColumnPropertyWrapper> CreateColumns()
        {
            TableItemKnittingRangeWrapperViewModel dummyItem = null;
            return new ObservableCollection<NewColumnPropertyWrapper>
            {
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.ItemViewModel.MainIndex),
                    CellProperties = { CanUserEdit = false },
                    ColumnProperties = { LocalizedName = "#", IsAvailableInHeaderContextMenu = false }
                },
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.ItemViewModel.Description),
                    ColumnProperties = { TranslationKey = "DescriptionHeaderTables", TranslationToolTipKey = "DescriptionTooltipTables" }
                },
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.HeightInStitches),
                    DecimalPlaces = 0,
                    ColumnProperties = { TranslationKey = "HeightStitchHeaderTables", TranslationToolTipKey = "HeightStitchTooltipTables" }
                },
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.LinearHeightInCm),
                    DecimalPlaces = 2,
                    ColumnProperties = { TranslationKey = "HeightcmHeaderTables", TranslationToolTipKey = "HeightcmTooltipTables" }
                },
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.Factor),
                    DecimalPlaces = 0,
                    ColumnProperties = { TranslationKey = "FactorHeaderTables" }
                },
                new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.IsRoundedOnTours),
                    ColumnProperties = { TranslationKey = "SingleShapeViewModel_Touren" }
                }
            };
        }

        private void OnAddItemCommandExecute()
        {
            using (new TransactionUnit(TransactionId.Table_KnittingRangeType_ItemAdd))
            {
                DependencyInjectionFactory.GetInstance<IShaping>().KnittingRangeBusiness.AddKnittingRangeItem(this.shapeDataViewModel);
            }
        }

        /// <summary>
        /// The grid's delete: the deleted rows' knitting ranges are removed through the business,
        /// and the rows follow the table.
        /// </summary>
        private bool DeleteItems(IList items)
        {
            using (new TransactionUnit(TransactionId.Table_KnittingRangeType_ItemRemoved))
            {
                foreach (var item in items.OfType<TableItemKnittingRangeWrapperViewModel>().ToList())
                {
                    DependencyInjectionFactory.GetInstance<IShaping>().KnittingRangeBusiness.RemoveKnittingRangeItem(item.ItemViewModel);
                }
            }

            return true;
        }

        /// <summary>
        /// The row of the selected cells becomes the active grading view's selected knitting range,
        /// the one its new knitting range tool places.
        /// </summary>
        private void OnDataGridSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (this.DataGrid.SelectedCells.FirstOrDefault().Item is TableItemKnittingRangeWrapperViewModel row
                && DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService.CurrentActiveView is IGradingView gradingView)
            {
                gradingView.SelectedKnittingRangeKey = row.ItemViewModel.Key;
            }
        }

        private void OnCopyItemCommandExecute()
        {
            this.copiedItems.Clear();
            this.copiedItems.AddRange(this.DataGrid.SelectedItems.OfType<TableItemKnittingRangeWrapperViewModel>().Select(itm => itm.ItemViewModel.DataItem.LanvemexClone()));
        }

        /// <summary>
        /// The copied rows' values go onto the selected rows in turn (starting again at the first
        /// copied row when there are more selected rows); the selected rows keep their keys. The
        /// business then recalculates each row as after a change of its length and its rounding.
        /// </summary>
        private void OnPasteItemCommandExecute()
        {
            var targets = this.DataGrid.SelectedItems.OfType<TableItemKnittingRangeWrapperViewModel>().Select(itm => itm.ItemViewModel).ToList();
            var business = DependencyInjectionFactory.GetInstance<IShaping>().KnittingRangeBusiness;
            using (new TransactionUnit(TransactionId.Table_Paste))
            {
                for (var i = 0; i < targets.Count; i++)
                {
                    this.copiedItems[i % this.copiedItems.Count].CopyTo(targets[i].DataItem, false);
                    business.UpdateKnittingRange(targets[i], TableItemRefKnittingRangeProperties.LinearHeightInCm);
                    business.UpdateKnittingRange(targets[i], TableItemRefKnittingRangeProperties.IsRoundedOnTours);
                }
            }
        }

        private void OnTableKnittingRangeItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems.OfType<ITableItemKnittingRangeViewModel>())
                    {
                        this.KnittingRangeItems.Add(new TableItemKnittingRangeWrapperViewModel(item));
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems.OfType<ITableItemKnittingRangeViewModel>())
                    {
                        var itemToRemove = this.KnittingRangeItems.FirstOrDefault(itm => itm.ItemViewModel.Equals(item));
                        if (itemToRemove != null)
                        {
                            itemToRemove.Cleanup();
                            this.KnittingRangeItems.Remove(itemToRemove);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    foreach (var item in this.KnittingRangeItems.ToList())
                    {
                        item.Cleanup();
                        this.KnittingRangeItems.Remove(item);
                    }
                    break;
            }
        }
    }
}
