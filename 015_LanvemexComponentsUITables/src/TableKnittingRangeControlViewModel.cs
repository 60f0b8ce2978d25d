using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// The knitting range table of a shape: one grid over the grading data's knitting range items,
    /// with copy and paste of the selected rows. The controller hands it the view's grid. The rows
    /// are the table's own item view models, the columns their plain values.
    /// </summary>
    public class TableKnittingRangeControlViewModel : ViewModelBase
    {
        private readonly List<ITableItemRefBase> copiedItems = new List<ITableItemRefBase>();
        private TableDataGridBase dataGrid;

        public TableKnittingRangeControlViewModel(IShapeDataViewModel shapeDataViewModel)
        {
            this.TableKnittingRangeViewModel = shapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel;

            this.CopyItemCommand = new ActionCommand(this.OnCopyItemCommandExecute, obj => this.DataGrid != null && this.DataGrid.SelectedItems.Count > 0);
            this.PasteItemCommand = new ActionCommand(this.OnPasteItemCommandExecute, obj => this.copiedItems.Count > 0 && this.DataGrid != null && this.DataGrid.SelectedItems.Count > 0);
        }

        public ActionCommand CopyItemCommand { get; }

        /// <summary>
        /// The view's grid; taking it sets its columns and rows.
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
                    value.ItemsSource = this.TableKnittingRangeViewModel.Items;
                }
            }
        }

        public ActionCommand PasteItemCommand { get; }

        public ITableKnittingRangeViewModel TableKnittingRangeViewModel { get; }

        public override void Cleanup()
        {
            this.copiedItems.Clear();
            base.Cleanup();
        }

        /// <summary>
        /// The index, description, the heights (stitches, cm, factor) and the rounding flag.
        /// </summary>
        private static ObservableCollection<NewColumnPropertyWrapper> CreateColumns()
        {
            ITableItemKnittingRangeViewModel dummyItem = null;
            return new ObservableCollection<NewColumnPropertyWrapper>
            {
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.MainIndex),
                    CellProperties = { CanUserEdit = false },
                    ColumnProperties = { LocalizedName = "#", IsAvailableInHeaderContextMenu = false }
                },
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.Description),
                    ColumnProperties = { TranslationKey = "Description" }
                },
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.HeightInStitches),
                    DecimalPlaces = 0,
                    ColumnProperties = { LocalizedName = "Height" }
                },
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.LinearHeightInCm),
                    DecimalPlaces = 2,
                    ColumnProperties = { LocalizedName = "cm" }
                },
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.Factor),
                    DecimalPlaces = 0,
                    ColumnProperties = { LocalizedName = "Factor" }
                },
                new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.IsRoundedOnTours),
                    ColumnProperties = { LocalizedName = "Tours" }
                }
            };
        }

        private void OnCopyItemCommandExecute()
        {
            this.copiedItems.Clear();
            this.copiedItems.AddRange(this.DataGrid.SelectedItems.OfType<ITableItemKnittingRangeViewModel>().Select(itm => itm.DataItem.LanvemexClone()));
        }

        /// <summary>
        /// The copied rows' values go onto the selected rows in turn (starting again at the first
        /// copied row when there are more selected rows); the selected rows keep their keys.
        /// </summary>
        private void OnPasteItemCommandExecute()
        {
            var targets = this.DataGrid.SelectedItems.OfType<ITableItemKnittingRangeViewModel>().ToList();
            using (new TransactionUnit(TransactionId.Table_Paste))
            {
                for (var i = 0; i < targets.Count; i++)
                {
                    this.copiedItems[i % this.copiedItems.Count].CopyTo(targets[i].DataItem, false);
                }
            }
        }
    }
}
