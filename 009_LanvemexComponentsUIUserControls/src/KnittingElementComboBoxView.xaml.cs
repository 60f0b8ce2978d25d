namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The knitting element combo box with the module import button; KnittingElementComboBoxController sets its view model as DataContext.
    /// </summary>
    public partial class KnittingElementComboBoxView : UserControlBase
    {
        public KnittingElementComboBoxView()
        {
            this.InitializeComponent();
        }
    }
}
