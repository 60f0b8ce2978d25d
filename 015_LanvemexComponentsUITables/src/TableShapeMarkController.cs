/*
 * Builds the shape mark table view and its view model, links them through DataContext, and exposes
 * the view as View. Init must run before View is used or a parent shape line is set; before Init,
 * View is null and SetParentShapeLine does nothing.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableShapeMarkController : ITableShapeMarkController, ICleanup
    {
        private TableShapeMarkControl view;
        private TableShapeMarkControlViewModel viewModel;

        public void Cleanup()
        {
        }

        /// <summary>
        /// Each call replaces the view and view model with new instances; the old ones are no
        /// longer referenced here.
        /// </summary>
        public void Init(IShapeDataViewModel shapeDataViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel, bool isTelrozoMode)
        {
            this.view = new TableShapeMarkControl();
            this.viewModel = new TableShapeMarkControlViewModel(shapeDataViewModel, tableItemShapeLineViewModel, isTelrozoMode);
            this.view.DataContext = this.viewModel;
        }

        public void SetParentShapeLine(ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            // The null-conditional call makes this a no-op until Init has created the view model.
            this.viewModel?.SetParentShapeLine(tableItemShapeLineViewModel);
        }

        public FrameworkElement View => this.view;
    }
}
