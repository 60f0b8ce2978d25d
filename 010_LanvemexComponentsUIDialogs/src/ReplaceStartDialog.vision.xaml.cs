namespace Lanvemex.Components.UI.Dialogs
{
  using System.Windows;
  using System.Windows.Controls;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.ViewModelFactory;
  using Lanvemex.Components.UI.Views;
  using Lanvemex.Translation;
  using Microsoft.Win32;
  using ActiproSoftware.Products;

  /// <summary>
  /// Interaction logic for ReplaceStartDialog.xaml
  /// </summary>
  public partial class ReplaceStartDialog : DialogBase, IReplaceStartDialog
  {
    #region constructor
    public ReplaceStartDialog()
    {
      InitializeComponent();
    }
    #endregion
    #region public property
    public ReplaceStartDialogControlViewModel ControlViewModel
    {
      get
      {
        return (this.ViewModel as ReplaceStartDialogControlViewModel);
      }
    }
    #endregion
    #region IReplaceStartDialog
    /// <summary>
    /// Returns false without setting the DataContext when the view model fails to initialise, so
    /// the caller should not show the dialog then.
    /// </summary>
    public bool Init()
    {
      ReplaceStartDialogControlViewModel viewModel = new ReplaceStartDialogControlViewModel();

      if (viewModel.Init())
      {
        this.DataContext = viewModel;
        // Runs after the DataContext is set, so the base class can pick up the new view model.
        this.InitViewModel();
        return true;
      }

      return false;
    }

    /// <summary>
    /// Reads and writes go through the view model, so this is only usable after Init has returned
    /// true.
    /// </summary>
    /// <summary>
    /// The replace starts found, as set; unset where none was.
    /// </summary>
    private NoReplaceStartFound found;

    public bool NoReplaceStart
    {
      get { return this.found == 0; }
    }

    public void SetFound(NoReplaceStartFound found)
    {
      this.found = found;
    }

    public IDesignRegionViewModel CurrentRegion 
    {
      get
      {
        return this.ControlViewModel.SelectedRegionViewModel;
      }
      set
      {
        this.ControlViewModel.SelectedRegionViewModel = value;
      }
    }

    #endregion
  }
}
