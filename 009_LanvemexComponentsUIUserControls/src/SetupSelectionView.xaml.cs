namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The setup table selection: a box for all tables and one for each table kind;
    /// SetupSelectionController sets the SetupSelectionViewModel as DataContext.
    /// </summary>
    public partial class SetupSelectionView : UserControlBase
    {
        public SetupSelectionView()
        {
            this.InitializeComponent();
        }
    }
}
