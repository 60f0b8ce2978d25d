namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The shape grading defaults (no shape selected): widths and knitting elements of narrowing, widening, fade-out and bind-off; ShapeGradingDefaultsController sets its view model as DataContext.
    /// </summary>
    public partial class ShapeGradingDefaultsView : UserControlBase
    {
        public ShapeGradingDefaultsView()
        {
            this.InitializeComponent();
        }
    }
}
