/*
 * Code-behind for the pattern color control, whose visibility flags write into the view model held
 * as its DataContext.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.UI.UserControls.ColorSelection;

  /// <summary>Interaction logic for PatternColorControl.xaml</summary>
  public partial class PatternColorControl : ColorBaseControl, IPatternColorControl
  {
    #region Constructors and Destructors

    public PatternColorControl()
    {
      this.InitializeComponent();
    }

    #endregion

    #region Public Properties

    public bool ShowMagazineColor
    {
      get { return this.ViewModel.ShowMagazineColor; }
      set { this.ViewModel.ShowMagazineColor = value; }
    }

    public bool ShowTechnicalColor
    {
      get { return this.ViewModel.ShowTechnicalColor; }
      set { this.ViewModel.ShowTechnicalColor = value; }
    }

    public bool ShowYarnColor
    {
      get { return this.ViewModel.ShowYarnColor; }
      set { this.ViewModel.ShowYarnColor = value; }
    }

    public PatternColorControlViewModel ViewModel
    {
      get
      {
        // Yields null until DataContext holds a PatternColorControlViewModel, so the Show
        // properties above may only be used after that view model is set; otherwise they
        // dereference null.
        return this.DataContext as PatternColorControlViewModel;
      }
    }

    #endregion
  }
}
