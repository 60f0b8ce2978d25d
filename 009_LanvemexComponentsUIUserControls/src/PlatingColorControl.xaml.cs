/*
 * Code-behind for the plating color control; it loads its XAML and declares no members of its own
 * beyond the constructor.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.Data;
  using Lanvemex.Components.UI.UserControls.ColorSelection;

  /// <summary>Interaction logic for PlatingColorControl.xaml</summary>
  public partial class PlatingColorControl : ColorBaseControl, IPlatingColorControl
  {
    #region Constructors and Destructors

    public PlatingColorControl()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
