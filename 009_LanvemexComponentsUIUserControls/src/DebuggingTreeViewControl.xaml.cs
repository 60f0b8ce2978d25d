namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The debugging tree of the shape data: each readable property with its value, opened down
    /// through the values; DebuggingTreeViewController sets the view model as DataContext.
    /// </summary>
    public partial class DebuggingTreeViewControl : UserControlBase
    {
        public DebuggingTreeViewControl()
        {
            this.InitializeComponent();
        }
    }
}
