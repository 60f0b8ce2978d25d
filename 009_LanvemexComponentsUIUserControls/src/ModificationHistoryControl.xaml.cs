namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.UI.BasicControls;

    /// <summary>
    /// Interaction logic for ModificationHistoryControl.xaml
    /// </summary>
    public partial class ModificationHistoryControl : UserControlBase, IModificationHistoryControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModificationHistoryControl"/> class.
        /// </summary>
        public ModificationHistoryControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public ModificationHistoryControlViewModel ViewModel
        {
            // DataContext must be a ModificationHistoryControlViewModel. A null DataContext yields
            // null here.
            get => (ModificationHistoryControlViewModel)this.DataContext;
        }

        /// <summary>
        /// Adds the history.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AddHistory<T>(T value) where T : IModificationHistoryItem
        {
            // This forwards to the view model, so DataContext must already be set when history is
            // added.
            this.ViewModel.AddHistory(value);
        }
    }
}
