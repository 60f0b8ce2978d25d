using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Lanvemex.Components.Infrastructure;
using System.Windows.Input;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Interaction logic for DrawingEdgingControl.xaml
    /// </summary>
    public partial class DrawingEdgingControl : StackPanel, ICleanup
    {
        #region Constructors

        /// <summary>
        /// The command bindings are added in the constructor, so the edging commands reach this
        /// panel's handlers from the moment it is created.
        /// </summary>
        public DrawingEdgingControl()
        {
            this.InitializeComponent();
            this.BindCommandsToWindow();
        }

        #endregion Constructors

        #region Private Properties

        private DrawingEdgingControlViewModel ViewModel
        {
            get
            {
                return this.DataContext as DrawingEdgingControlViewModel;
            }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// The bindings are cleared before the view model is released, so no command can run
        /// against a cleaned-up view model. Call this only once, because a second call finds a null
        /// view model.
        /// </summary>
        public void Cleanup()
        {
            this.CommandBindings.Clear();
            this.ViewModel.Cleanup();
            this.DataContext = null;
        }

        public void BindCommandsToWindow()
        {
            this.CommandBindings.Add(new CommandBinding(LanvemexCommands.SetEdgingFree.Command, this.SetEdgingFree_Executed));
            this.CommandBindings.Add(new CommandBinding(LanvemexCommands.SetEdgingExact.Command, this.SetEdgingExact_Executed));
            this.CommandBindings.Add(new CommandBinding(LanvemexCommands.SetEdgingOverlaid.Command, this.SetEdgingOverlaid_Executed));
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// These handlers only forward to the view model. The view model's change event is what
        /// updates the button states.
        /// </summary>
        private void SetEdgingExact_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.SetEdgingExact();
        }

        private void SetEdgingFree_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.SetEdgingFree();
        }

        private void SetEdgingOverlaid_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.SetEdgingOverlaid();
        }
        #endregion Private Methods
    }
}
