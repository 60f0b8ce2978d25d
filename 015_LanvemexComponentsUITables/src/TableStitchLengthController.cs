/*
 * Builds the stitch length table view and a control view model that wraps the supplied view model,
 * and joins them through the view's data context. Init must run before View returns a control and
 * before Cleanup, which calls into the view model. Cleanup then releases both objects.
 */
using System.Windows;

using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    public class TableStitchLengthController : ITableStitchLengthController, ICleanup
    {
        #region ITableStitchLengthController

        #region Controller View

        private TableStitchLengthControl view;
        public FrameworkElement View
        {
            get
            {
                return view;
            }
        }

        #endregion

        #region Controller Initialization/Cleanup

        private TableStitchLengthControlViewModel viewModel;
        public void Init(ITableStitchLengthViewModel tableStitchLengthViewModel)
        {
            this.view = new TableStitchLengthControl();

            // The wrapping view model becomes the data context, and the control's ViewModel
            // property reads it back from there.
            this.viewModel = new TableStitchLengthControlViewModel(tableStitchLengthViewModel);
            view.DataContext = viewModel;
        }

        public void Cleanup()
        {
            viewModel.Cleanup();
            // Clearing both references makes View return null after cleanup.
            viewModel = null;
            view = null;
        }

        #endregion

        #endregion
    }
}
