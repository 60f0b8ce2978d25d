/*
 * Ribbon tab holding the selection, needle-bed and edging panels. Cleanup cleans up each child
 * panel, then its own view model, and drops its references to that view model.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Interaction logic for DrawingOptionsControl.xaml
    /// </summary>
    public partial class DrawingOptionsControl : Tab, ICleanup
    {
        #region Fields

        private DrawingOptionsControlViewModel viewModel;

        #endregion Fields

        #region Constructors

        public DrawingOptionsControl()
        {
            this.InitializeComponent();
            // Read once, after InitializeComponent, so a DataContext assigned by the markup is
            // captured; later DataContext changes do not reach this field.
            this.viewModel = this.DataContext as DrawingOptionsControlViewModel;
        }

        #endregion Constructors

        #region Public Methods

        public void Cleanup()
        {
            this.DrawingSelectionControl.Cleanup();
            this.DrawingNeedleBedControl.Cleanup();
            this.DrawingEdgingControl.Cleanup();

            this.viewModel.Cleanup();
            this.viewModel = null;
            this.DataContext = null;
        }

        #endregion Public Methods
    }
}
