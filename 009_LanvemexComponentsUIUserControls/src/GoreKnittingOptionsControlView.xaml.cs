namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The gore knitting options: bind-off with its knitting element and the row alignment of the gore lines; GoreKnittingOptionsControl sets its view model as DataContext.
    /// </summary>
    public partial class GoreKnittingOptionsControlView : UserControlBase
    {
        public GoreKnittingOptionsControlView()
        {
            this.InitializeComponent();
        }
    }
}
