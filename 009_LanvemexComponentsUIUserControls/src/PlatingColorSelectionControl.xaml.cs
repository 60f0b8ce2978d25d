namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.UI.UserControls.ColorSelection;

  /// <summary>Interaction logic for PlatingColorSelectionControl.xaml</summary>
  public partial class PlatingColorSelectionControl : ColorBaseControl, IPlatingColorSelectionControl
  {
    #region Constructors and Destructors

    public PlatingColorSelectionControl()
    {
      // Loads the XAML, whose view model the markup makes; the view model is handed the slot grid.
      this.InitializeComponent();
      ((PlatingColorSelectionViewModel)this.DataContext).DataGridControl = this.DataGrid;
    }

    #endregion
  }
}
