/*
 * Code-behind for a ribbon panel whose only logic is Cleanup, which forwards cleanup to the view
 * model found in DataContext and then detaches that view model.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Interaction logic for DrawingNeedleBedControl.xaml
    /// </summary>
    public partial class DrawingNeedleBedControl : StackPanel, ICleanup
    {
        #region Constructors

        public DrawingNeedleBedControl()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Private Properties

        private DrawingNeedleBedControlViewModel ViewModel
        {
            get
            {
                return this.DataContext as DrawingNeedleBedControlViewModel;
            }
        }

        #endregion Private Properties

        #region Public Methods

        public void Cleanup()
        {
            // This must run before DataContext is cleared, since ViewModel is read from
            // DataContext.
            this.ViewModel.Cleanup();

            this.DataContext = null;
        }

        #endregion Public Methods
    }
}
