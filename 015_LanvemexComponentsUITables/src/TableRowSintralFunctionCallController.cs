using System.Windows;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Owns one view and its view model. View stays null until Init has run and is null again after
    /// Cleanup.
    /// </summary>
    public class TableRowSintralFunctionCallController : ITableRowSintralFunctionCallController, ICleanup
    {
        private TableRowSintralFunctionCallControl view;

        private TableRowSintralFunctionCallControlViewModel viewModel;

        #region Initialization

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>The view.</value>
        public FrameworkElement View
        {
            get { return view; }
        }

        /// <summary>
        /// Creates the view and its view model for the specified row view model.
        /// </summary>
        /// <param name="tableRowSintralFunctionCallViewModel">The row view model.</param>
        public void Init(ITableRowSintralFunctionCallViewModel tableRowSintralFunctionCallViewModel)
        {
            view = new TableRowSintralFunctionCallControl();
            viewModel = new TableRowSintralFunctionCallControlViewModel(tableRowSintralFunctionCallViewModel);
            // Setting the DataContext is what lets the control's ViewModel property resolve to
            // this instance.
            view.DataContext = viewModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public void Cleanup()
        {
            // Init must run before Cleanup, and Cleanup only once. After the first call viewModel
            // is null.
            viewModel.Cleanup();
            viewModel = null;
            view = null;
        }

        #endregion
    }
}
