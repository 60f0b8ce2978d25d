/*
 * Builds a table shape line control and its view model, binds them, and exposes the control as
 * View. Either Init overload must run first: each creates a fresh control and view model, sets the
 * control's DataContext, and passes its DataGrid to the view model. SetParentShapeElement quietly
 * does nothing before Init, but adding or removing a SelectedShapeLineChanged handler then
 * dereferences a null view model.
 */
using System;
using System.Windows;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableShapeLineController : ITableShapeLineController
    {
        private TableShapeLineControl view;
        private TableShapeLineControlViewModel viewModel;

        public FrameworkElement View { get { return view; } }

        public void Init(IShapeDataViewModel shapeDataViewModel, ISingleShapeViewModel singleShapeViewModel,
                        IShapeElementViewModel shapeElementViewModel)
        {
            view = new TableShapeLineControl();
            this.viewModel = new TableShapeLineControlViewModel(shapeDataViewModel, singleShapeViewModel,
                shapeElementViewModel);
            this.view.DataContext = viewModel;
            // Each Init call replaces both the control and the view model, so anything holding the
            // old View keeps the old pair.
            this.viewModel.DataGrid = this.view.DataGrid;
        }

        public void Init(IShapeDataViewModel shapeDataViewModel, ISingleShapeViewModel singleShapeViewModel,
                        ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            view = new TableShapeLineControl();
            this.viewModel = new TableShapeLineControlViewModel(shapeDataViewModel, singleShapeViewModel,
                tableItemShapeLineViewModel);
            this.view.DataContext = viewModel;
            this.viewModel.DataGrid = this.view.DataGrid;
        }

        public void SetParentShapeElement(IShapeElementViewModel shapeElementViewModel)
        {
            viewModel?.SetParentShapeElement(shapeElementViewModel);
        }

        public event EventHandler<EventArgs<ITableItemShapeLineViewModel>> SelectedShapeLineChanged
        {
            // Handlers attach to the current view model, so a later Init leaves them on the
            // replaced one.
            add { viewModel.SelectedShapeLineChanged += value; }
            remove { viewModel.SelectedShapeLineChanged -= value; }
        }
    }
}
