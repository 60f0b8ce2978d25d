/*
 * Code-behind for the multi-system color control; it loads its XAML and declares no members of its
 * own beyond the constructor.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.Data;
  using Lanvemex.Components.UI.UserControls.ColorSelection;

  /// <summary>Interaction logic for MultiSystemColorControl.xaml</summary>
  public partial class MultiSystemColorControl : ColorBaseControl, IMultiSystemColorControl
  {
    #region Constructors and Destructors

    public MultiSystemColorControl()
    {
      this.InitializeComponent();
    }

    #endregion
  }
}
