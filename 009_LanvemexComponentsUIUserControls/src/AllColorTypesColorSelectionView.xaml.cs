/*
 * Code-behind that only loads the XAML for the view that the color selection controller creates
 * and binds to its view model.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.UI.UserControls.ColorSelection;

  /// <summary>Interaction logic for AllColorTypesColorSelectionView.xaml</summary>
  public partial class AllColorTypesColorSelectionView : ColorBaseControl
  {
    #region Constructors and Destructors

    public AllColorTypesColorSelectionView()
    {
      InitializeComponent();
    }

    #endregion
  }
}
