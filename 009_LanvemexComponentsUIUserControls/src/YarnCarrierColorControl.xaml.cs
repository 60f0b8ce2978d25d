/*
 * Code-behind for the yarn carrier color control; it loads its XAML and declares no members of its
 * own beyond the constructor.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.Data;
  using Lanvemex.Components.UI.UserControls.ColorSelection;

  /// <summary>Interaction logic for YarnCarrierColorControl.xaml</summary>
  public partial class YarnCarrierColorControl : ColorBaseControl, IYarnCarrierColorControl
  {
    #region Constructors and Destructors

    public YarnCarrierColorControl()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
