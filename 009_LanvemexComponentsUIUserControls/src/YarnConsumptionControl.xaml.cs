namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Interaction logic for YarnConsumptionControl.xaml
    /// </summary>
    public partial class YarnConsumptionControl
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="Lanvemex.Components.UI.UserControls.YarnConsumptionControl"/> class.
        /// </summary>
        public YarnConsumptionControl() : base()
        {
            // Loads the markup for this view; the code-behind adds no logic.
            InitializeComponent();
        }

        #endregion
    }
}
