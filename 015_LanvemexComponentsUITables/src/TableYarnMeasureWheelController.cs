using Lanvemex.Components.Infrastructure;
using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// This class connects the <see cref="TableYarnMeasureWheelControl"/> with the <see cref="TableYarnMeasureWheelControlViewModel"/>.
    /// </summary>
    public class TableYarnMeasureWheelController : ITableYarnMeasureWheelController, ICleanup
    {
        private TableYarnMeasureWheelControl view;
        private TableYarnMeasureWheelControlViewModel viewModel;

        public FrameworkElement View => this.view;

        /// <summary>
        /// ITableYarnMeasureWheelController initialization.
        /// </summary>
        /// <param name="tableYarnMeasureWheelViewModel"> The yarn measure wheel table view model.</param>
        public void Init(ITableYarnMeasureWheelViewModel tableYarnMeasureWheelViewModel)
        {
            // The view and view model are created together on each Init call, replacing any
            // earlier pair.
            this.view = new TableYarnMeasureWheelControl();
            this.viewModel = new TableYarnMeasureWheelControlViewModel(tableYarnMeasureWheelViewModel);
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// Cleanup the viewmodel and reference objects.
        /// </summary>
        public void Cleanup()
        {
            // Init must have run first, otherwise viewModel is null here. References are dropped
            // after cleanup so the pair can be collected.
            this.viewModel.Cleanup();
            this.viewModel = null;
            this.view = null;
        }
    }
}
