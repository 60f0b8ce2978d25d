namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The properties of the selected shape mark; ShapeMarkPropertiesController sets the
    /// ShapeMarkPropertiesControlViewModel as DataContext.
    /// </summary>
    public partial class ShapeMarkPropertiesControl : UserControlBase
    {
        public ShapeMarkPropertiesControl()
        {
            this.InitializeComponent();
        }
    }
}
