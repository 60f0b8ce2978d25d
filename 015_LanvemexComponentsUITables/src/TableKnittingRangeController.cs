/*
 * Builds and releases the knitting-range table. Init creates the control and a view model from the
 * shape data, gives the view model the view's DataGrid, and makes it the DataContext; Cleanup
 * cleans the view model up and drops both references.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    public class TableKnittingRangeController : ITableKnittingRangeController, ICleanup
    {
        private TableKnittingRangeControl view;
        private TableKnittingRangeControlViewModel viewModel;

        public FrameworkElement View
        {
            get { return this.view; }
        }

        public void Init(IShapeDataViewModel shapeDataViewModel)
        {
            this.view = new TableKnittingRangeControl();
            this.viewModel = new TableKnittingRangeControlViewModel(shapeDataViewModel);
            this.viewModel.DataGrid = this.view.DataGrid;

            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// Init must have run first; otherwise viewModel is null here.
        /// </summary>
        public void Cleanup()
        {
            this.viewModel.Cleanup();
            this.viewModel = null;
            this.view = null;
        }
    }
}
