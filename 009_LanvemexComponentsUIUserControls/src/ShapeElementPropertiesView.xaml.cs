namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The properties of a shape element (type, stepping start, fill and border options);
    /// ShapeElementPropertiesController sets the ShapeElementPropertiesViewModel as DataContext.
    /// </summary>
    public partial class ShapeElementPropertiesView : UserControlBase
    {
        public ShapeElementPropertiesView()
        {
            this.InitializeComponent();
        }
    }
}
