namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.UI.UserControls.ColorSelection;

  /// <summary>Interaction logic for PlatingColorSelectionControl.xaml</summary>
  public partial class PlatingColorSelectionControl : ColorBaseControl, IPlatingColorSelectionControl
  {
    #region Constructors and Destructors

    public PlatingColorSelectionControl()
    {
      // Only loads the XAML; behaviour comes from ColorBaseControl and the markup.
      this.InitializeComponent();
    }

    #endregion
  }
}
