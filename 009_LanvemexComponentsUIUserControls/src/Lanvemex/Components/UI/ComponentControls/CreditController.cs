namespace Lanvemex.Components.UI.ComponentControls
{
  using System.Windows;

  using Lanvemex.Components.Data;
  using Lanvemex.Components.ViewModelFactory;
  using Lanvemex.Components.UI.UserControls;

  /// <summary>
  /// Credit Controller
  /// </summary>
  public class CreditController : ICreditController
  {
    #region Fields

    /// <summary>
    /// Credit view
    /// </summary>
    private CreditView view;

    /// <summary>
    /// View model
    /// </summary>
    private CreditViewModel viewModel;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initialises a new instance of the <see cref="CreditController"/> class.
    /// </summary>
    public CreditController()
    {
      // The constructor already builds and binds view and view model; calling Init again replaces
      // both without cleaning up the previous view model.
      this.Init();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets current credit coins
    /// </summary>
    public int CurrentCreditCoins
    {
      get
      {
        return this.ViewModel.CurrentCreditCoins;
      }
    }

    /// <summary>
    /// Gets current credit color for dark one
    /// </summary>
    public System.Windows.Media.Brush CurrentCreditDarkColor
    {
      get
      {
        return this.ViewModel.CurrentCreditDarkColor;
      }
    }

    public string CurrentCreditInHours
    {
      get { return this.ViewModel.CurrentCreditInHours; }
    }

    /// <summary>
    /// Gets view
    /// </summary>
    public UserControlBase View
    {
      get
      {
        return this.view;
      }
    }

    internal CreditViewModel ViewModel
    {
      get
      {
        return this.viewModel;
      }
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Do clean up
    /// </summary>
    public void Cleanup()
    {
      // Only the view model's teardown runs; the view and view model references stay in place.
      this.viewModel.Cleanup();
    }

    /// <summary>
    /// Init view and view model and bind them together
    /// </summary>
    public void Init()
    {
      this.view = new CreditView();
      this.viewModel = new CreditViewModel();
      this.view.DataContext = this.viewModel;
    }

    #endregion
  }
}
