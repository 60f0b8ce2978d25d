using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Measurement;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// The measurement table of a shape: the measurement grid (measurements with the dimensionings
    /// that depend on them) above the formula grid (formulas with theirs), with copy, paste, delete
    /// and the saving and restoring of the splitter position; the controller hands it the view's
    /// two grids. The rows are wrappers over the grading data's measurement, formula and
    /// dimensioning tables, and new and deleted rows go through the measurement business.
    /// </summary>
    public class TableMeasurementControlViewModel : ViewModelBase
    {
        private readonly List<MeasurementBaseWrapperViewModel> copiedItems = new List<MeasurementBaseWrapperViewModel>();
        private TableDataGridBase formulaTable;
        private bool isLoaded;
        private TableDataGridBase measureTable;

        public TableMeasurementControlViewModel(IShapeDataViewModel shapeDataViewModel)
        {
            this.ShapeDataViewModel = shapeDataViewModel;

            this.CopyItemCommand = new ActionCommand<IList>(this.OnCopyItemCommandExecute, items => items != null && items.Count > 0);
            this.PasteMeasurementItemCommand = new ActionCommand<IList>(this.OnPasteMeasurementItemCommandExecute, items => this.copiedItems.Any(itm => itm.MeasurementBaseType == MeasurementBaseType.Measurement));
            this.PasteFormulaItemCommand = new ActionCommand<IList>(this.OnPasteFormulaItemCommandExecute, items => this.copiedItems.Any(itm => itm.MeasurementBaseType == MeasurementBaseType.Formula));

            var gradingData = this.ShapeDataViewModel.GradingDataViewModel;
            gradingData.TableMeasurementViewModel.Items.AddCollectionChanged(this.OnSourceItemsChanged);
            gradingData.TableFormulaViewModel.Items.AddCollectionChanged(this.OnSourceItemsChanged);
            gradingData.TableDimensioningViewModel.Items.AddCollectionChanged(this.OnSourceItemsChanged);
            this.ShapeDataViewModel.Items.AddCollectionChanged(this.OnSizesChanged);
            this.UpdateItems();
        }

        /// <summary>
        /// The rows of both grids.
        /// </summary>
        public IEnumerable<MeasurementBaseWrapperViewModel> AllItems => this.MeasurementItems.Concat(this.FormulaItems);

        public ActionCommand<IList> CopyItemCommand { get; }

        /// <summary>
        /// Formulas, each followed by the dimensionings that depend on it.
        /// </summary>
        public ObservableCollection<MeasurementBaseWrapperViewModel> FormulaItems { get; } = new ObservableCollection<MeasurementBaseWrapperViewModel>();

        /// <summary>
        /// The view's formula grid; taking it sets its columns, rows and paste converter.
        /// </summary>
        public TableDataGridBase FormulaTable
        {
            get { return this.formulaTable; }
            set
            {
                this.formulaTable = value;
                this.SetUpGrid(value, true);
            }
        }

        /// <summary>
        /// Set when the view is loaded; the splitter then returns to the measurement grid's saved
        /// share of both grids' height, if one was saved.
        /// </summary>
        public bool IsLoaded
        {
            get { return this.isLoaded; }
            set
            {
                this.isLoaded = value;
                var position = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetTableMasurementGridSplitterRelationPosition();
                if (position > 0)
                {
                    var rows = ((Grid)this.MeasureTable.Parent).RowDefinitions;
                    rows[0].Height = new GridLength(position, GridUnitType.Star);
                    rows[2].Height = new GridLength(100 - position, GridUnitType.Star);
                }
            }
        }

        /// <summary>
        /// Measurements, each followed by the dimensionings that depend on it.
        /// </summary>
        public ObservableCollection<MeasurementBaseWrapperViewModel> MeasurementItems { get; } = new ObservableCollection<MeasurementBaseWrapperViewModel>();

        /// <summary>
        /// The view's measurement grid; taking it sets its columns, rows and paste converter.
        /// </summary>
        public TableDataGridBase MeasureTable
        {
            get { return this.measureTable; }
            set
            {
                this.measureTable = value;
                this.SetUpGrid(value, false);
            }
        }

        public ActionCommand<IList> PasteFormulaItemCommand { get; }

        public ActionCommand<IList> PasteMeasurementItemCommand { get; }

        public IShapeDataViewModel ShapeDataViewModel { get; }

        public override void Cleanup()
        {
            var gradingData = this.ShapeDataViewModel.GradingDataViewModel;
            gradingData.TableMeasurementViewModel.Items.RemoveCollectionChanged(this.OnSourceItemsChanged);
            gradingData.TableFormulaViewModel.Items.RemoveCollectionChanged(this.OnSourceItemsChanged);
            gradingData.TableDimensioningViewModel.Items.RemoveCollectionChanged(this.OnSourceItemsChanged);
            this.ShapeDataViewModel.Items.RemoveCollectionChanged(this.OnSizesChanged);
            this.ClearItems();
            this.copiedItems.Clear();
            base.Cleanup();
        }

        /// <summary>
        /// A description that passes the new-name check (not empty, no brackets, not used by a
        /// measurement or formula) is kept; any other gets the table's next unused name.
        /// </summary>
        public string GetValidDescription(string description)
        {
            var measurementTable = this.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel;
            if (measurementTable.GetNewMeasurementDescriptionValidation().Validate(description) == ErrorState.NoError)
            {
                return description;
            }

            return measurementTable.GetNewItemText();
        }

        /// <summary>
        /// Brings a row into view in the grid that shows it.
        /// </summary>
        public void OnRequestScrollToItem(object sender, EventArgs e)
        {
            if (sender is MeasurementBaseWrapperViewModel item)
            {
                (this.MeasurementItems.Contains(item) ? this.MeasureTable : this.FormulaTable)?.ScrollIntoView(item);
            }
        }

        /// <summary>
        /// Stores the measurement grid's share of both grids' height, in percent.
        /// </summary>
        public void SaveGridSplitterPosition()
        {
            if (this.MeasureTable == null || this.FormulaTable == null)
            {
                return;
            }

            var total = this.MeasureTable.ActualHeight + this.FormulaTable.ActualHeight;
            if (total > 0)
            {
                DependencyInjectionFactory.GetInstance<IInterProcessData>().SetTableMasurementGridSplitterRelationPosition((int)Math.Round(this.MeasureTable.ActualHeight * 100 / total));
            }
        }

        private static ListCollectionView CreateVisibleItemsView(ObservableCollection<MeasurementBaseWrapperViewModel> items)
        {
            // Dimensioning rows of a collapsed measurement or formula are hidden, not removed.
            var view = new ListCollectionView(items) { Filter = itm => ((MeasurementBaseWrapperViewModel)itm).IsVisible, IsLiveFiltering = true };
            view.LiveFilteringProperties.Add(nameof(MeasurementBaseWrapperViewModel.IsVisible));
            return view;
        }

        private void SetUpGrid(TableDataGridBase grid, bool isFormulaTable)
        {
            if (grid != null)
            {
                grid.ColumnsSource = this.CreateColumns(isFormulaTable);
                grid.ItemsSource = CreateVisibleItemsView(isFormulaTable ? this.FormulaItems : this.MeasurementItems);
                grid.PasteConverter = new MeasurementPasteConverter(this);
                grid.DeleteItemsFunction = this.DeleteItems;
            }
        }

        private void ClearItems()
        {
            foreach (var item in this.AllItems)
            {
                item.Cleanup();
            }

            this.MeasurementItems.Clear();
            this.FormulaItems.Clear();
        }

        /// <summary>
        /// The number and description columns, the formula expression in the formula grid, and
        /// the length of each shape size.
        /// </summary>
        private ObservableCollection<NewColumnPropertyWrapper> CreateColumns(bool isFormulaTable)
        {
            MeasurementBaseWrapperViewModel dummyItem = null;
            var columns = new ObservableCollection<NewColumnPropertyWrapper>
            {
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.Number),
                    CellProperties = { CanUserEdit = false },
                    ColumnProperties = { LocalizedName = "#", IsAvailableInHeaderContextMenu = false }
                },
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.Description),
                    CellProperties = { IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsNotDimensioning) },
                    ColumnProperties = { TranslationKey = "Description" }
                }
            };

            if (isFormulaTable)
            {
                columns.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.FormulaExpression),
                    CellProperties = { IsEnabledBindingPath = Property.NameOf(() => dummyItem.IsNotDimensioning) },
                    ColumnProperties = { TranslationKey = "Formula" }
                });
            }

            foreach (var size in this.ShapeDataViewModel.Items)
            {
                columns.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = "[" + size.Id + "]." + nameof(SizeSpecificValuesViewModel.LengthInCm),
                    DecimalPlaces = 2,
                    ColumnProperties = { LocalizedName = size.Name }
                });
            }

            return columns;
        }

        /// <summary>
        /// The grid's delete: the measurements and formulas of the deleted rows are removed through
        /// the measurement business, and the rows follow the tables.
        /// </summary>
        private bool DeleteItems(IList items)
        {
            var business = DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness;
            using (new TransactionUnit(TransactionId.Table_Measurement_ItemRemoved))
            {
                foreach (var item in items.OfType<MeasurementBaseWrapperViewModel>().ToList())
                {
                    if (item.MeasurementBaseType == MeasurementBaseType.Measurement)
                    {
                        business.RemoveMeasurement(item.TableItemMeasurementViewModel);
                    }
                    else if (item.MeasurementBaseType == MeasurementBaseType.Formula)
                    {
                        business.RemoveFormula(item.TableItemFormulaViewModel);
                    }
                }
            }

            return true;
        }

        private void OnCopyItemCommandExecute(IList items)
        {
            this.copiedItems.Clear();
            this.copiedItems.AddRange(items.OfType<MeasurementBaseWrapperViewModel>().Where(itm => itm.IsNotDimensioning));
        }

        /// <summary>
        /// Each copied formula becomes a new formula with the same expression under a valid name.
        /// </summary>
        private void OnPasteFormulaItemCommandExecute(IList items)
        {
            var business = DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness;
            using (new TransactionUnit(TransactionId.Table_Measurement_PasteItem))
            {
                foreach (var item in this.copiedItems.Where(itm => itm.MeasurementBaseType == MeasurementBaseType.Formula).ToList())
                {
                    business.CreateNewFormula(this.ShapeDataViewModel, this.GetValidDescription(item.Description), item.FormulaExpression, out _);
                }
            }
        }

        /// <summary>
        /// Each copied measurement becomes a new measurement under a valid name with the same
        /// length in every size.
        /// </summary>
        private void OnPasteMeasurementItemCommandExecute(IList items)
        {
            var business = DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness;
            using (new TransactionUnit(TransactionId.Table_Measurement_PasteItem))
            {
                foreach (var item in this.copiedItems.Where(itm => itm.MeasurementBaseType == MeasurementBaseType.Measurement).ToList())
                {
                    var newItem = business.CreateNewMeasurement(this.ShapeDataViewModel, this.GetValidDescription(item.Description));
                    foreach (var size in this.ShapeDataViewModel.Items)
                    {
                        business.SetLengthInCm(newItem, size, item[size.Id].LengthInCm);
                    }
                }
            }
        }

        /// <summary>
        /// A size added or removed gets or loses its length column in both grids.
        /// </summary>
        private void OnSizesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.MeasureTable.ColumnsSource = this.CreateColumns(false);
            this.FormulaTable.ColumnsSource = this.CreateColumns(true);
        }

        private void OnSourceItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.UpdateItems();
        }

        /// <summary>
        /// Rebuilds the rows of both grids from the grading data's tables.
        /// </summary>
        private void UpdateItems()
        {
            this.ClearItems();

            var gradingData = this.ShapeDataViewModel.GradingDataViewModel;
            var dimensionings = gradingData.TableDimensioningViewModel.Items;

            foreach (var measurement in gradingData.TableMeasurementViewModel.Items)
            {
                this.MeasurementItems.Add(new MeasurementWrapperViewModel(this, measurement));
                foreach (var dimensioning in dimensionings.Where(itm => itm.IsDependentOnMeasurement && itm.MeasurementViewModel == measurement))
                {
                    this.MeasurementItems.Add(new DimensioningWrapperViewModel(this, dimensioning));
                }
            }

            foreach (var formula in gradingData.TableFormulaViewModel.Items)
            {
                this.FormulaItems.Add(new FormulaWrapperViewModel(this, formula));
                foreach (var dimensioning in dimensionings.Where(itm => itm.IsDependentOnFormula && itm.FormulaViewModel == formula))
                {
                    this.FormulaItems.Add(new DimensioningWrapperViewModel(this, dimensioning));
                }
            }
        }
    }
}
