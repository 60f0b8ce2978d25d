/*
 * Builds the measurement table. Init creates the control and a view model from the shape data,
 * gives the view model both of the view's grids, and then makes it the view's DataContext.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    public class TableMeasurementController : ITableMeasurementController, ICleanup
    {
        private TableMeasurementControl view;
        private TableMeasurementControlViewModel viewModel;

        public FrameworkElement View
        {
            get { return this.view; }
        }

        /// <summary>
        /// Does nothing, so the view and view model stay referenced after it runs.
        /// </summary>
        public void Cleanup()
        {
        }

        public void Init(IShapeDataViewModel shapeDataViewModel)
        {
            this.view = new TableMeasurementControl();
            this.viewModel = new TableMeasurementControlViewModel(shapeDataViewModel);
            // The view model reads focus and selection from these grids for copy and paste, so
            // both must be set.
            this.viewModel.MeasureTable = this.view.MeasurementDataGrid;
            this.viewModel.FormulaTable = this.view.FormulaDataGrid;

            this.view.DataContext = this.viewModel;
        }
    }
}
