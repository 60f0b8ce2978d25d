/*
 * Runs a region management dialog that remembers its window settings across sessions through
 * inter-process data. The constructor restores the saved settings, and closing the dialog stores
 * them again.
 */
namespace Lanvemex.Components.UI.Dialogs
{
  using System.Windows;
  using Lanvemex.Components.Data;

  /// <summary>
  /// Interaction logic for RegionManagementDialog.xaml
  /// </summary>
  public partial class RegionManagementDialog : DialogBase, IRegionManagementDialog
  {
    #region constructor
    public RegionManagementDialog()
    {
      InitializeComponent();

      // Fitting to the screen and moving into view come after loading, so a saved size or position
      // is adjusted to the current screen.
      this.LoadDialogSize();
      this.SizeToScreen();
      this.MoveIntoView();
    }
    #endregion
    #region protected method
    protected override void OnClosed(System.EventArgs e)
    {
      // Settings are saved before base closing logic runs.
      this.SaveDialogSize();
      base.OnClosed(e);
    }
    #endregion
    #region private methode
    private void LoadDialogSize()
    {
      IInterProcessData data = DependencyInjectionFactory.GetInstance<IInterProcessData>();
      this.WindowSettings = data.GetRegionManagementDialog();
    }
    #endregion
    #region private methode
    private void SaveDialogSize()
    {
      DependencyInjectionFactory.GetInstance<IInterProcessData>().SetRegionManagementDialog(this.WindowSettings);
    }
    #endregion
  }
}
