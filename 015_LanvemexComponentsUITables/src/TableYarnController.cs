using Lanvemex.Components.Infrastructure;
using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// This class connects the <see cref="TableYarnControl"/> with the <see cref="TableYarnControlViewModel"/>.
    /// </summary>
    public class TableYarnController : ITableYarnController, ICleanup
    {
        private TableYarnControl view;
        private TableYarnControlViewModel viewModel;

        public FrameworkElement View => this.view;

        /// <summary>
        /// ITableYarnController initialization.
        /// </summary>
        /// <param name="tableYarnViewModel"> The yarn table view model.</param>
        public void Init(ITableYarnViewModel tableYarnViewModel)
        {
            // The view and view model are created together on each Init call, replacing any
            // earlier pair.
            this.view = new TableYarnControl();
            this.viewModel = new TableYarnControlViewModel(tableYarnViewModel);
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// Cleanup the viewmodel and reference objects.
        /// </summary>
        public void Cleanup()
        {
            // Init must have run first, otherwise viewModel is null here.
            this.viewModel.Cleanup();
            this.viewModel = null;
            this.view = null;
        }
    }
}
