namespace Lanvemex.Components.UI.ComponentControls
{
  /// <summary>Interaction logic for CreditView.xaml</summary>
  public partial class CreditView : UserControlBase
  {
    #region Constructors and Destructors

    /// <summary>Initialises a new instance of the <see cref="CreditView" /> class.</summary>
    public CreditView()
    {
      // Loads the XAML; CreditController assigns the CreditViewModel as DataContext.
      this.InitializeComponent();
    }

    #endregion
  }
}
