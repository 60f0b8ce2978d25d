/*
 * Code-behind for the take-down auxiliary table control: it reads its view model from DataContext
 * and turns the configured Copy and Paste hotkeys into the view model's commands on the grid's
 * selected rows.
 */
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
  /// <summary>
  /// TableTakeDownAuxiliaryControl.xaml 的交互逻辑
  /// </summary>
  public partial class TableTakeDownAuxiliaryControl : TableControlBase
  {
    public TableTakeDownAuxiliaryControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Null when DataContext is unset or of another type; the key handler checks this first.
    /// </summary>
    public TableTakeDownAuxiliaryControlViewModel ViewModel
    {
      get { return this.DataContext as TableTakeDownAuxiliaryControlViewModel; }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      var hotkeyConfiguration = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
      HotkeyActions action = hotkeyConfiguration.GetHotKey(this, e);
      bool handled = false;
      switch (action)
      {
        case HotkeyActions.Copy:
          // Runs only when the grid holds keyboard focus and at least one row is selected; the key
          // is marked handled even if CanExecute refuses, so it does not reach the base control.
          if (this.ViewModel != null && this.ViewModel.DataGridControl.IsKeyboardFocusWithin && this.ViewModel.DataGridControl.SelectedItems.Count > 0)
          {
            if (this.ViewModel.CopyCommand.CanExecute(this.ViewModel.DataGridControl.SelectedItems))
            {
              this.ViewModel.CopyCommand.Execute(this.ViewModel.DataGridControl.SelectedItems);
            }
            handled = true;
          }
          break;
        case HotkeyActions.Paste:
          if (this.ViewModel != null && this.ViewModel.DataGridControl.IsKeyboardFocusWithin && this.ViewModel.DataGridControl.SelectedItems.Count > 0)
          {
            if (this.ViewModel.PasteCommand.CanExecute(this.ViewModel.DataGridControl.SelectedItems))
            {
              this.ViewModel.PasteCommand.Execute(this.ViewModel.DataGridControl.SelectedItems);
            }
            handled = true;
          }
          break;
        // Any other action goes straight to the base handler and skips the handled flag below.
        default:
          base.OnPreviewKeyDown(e);
          return;
      }

      e.Handled = handled;
      if (!e.Handled)
      {
        base.OnPreviewKeyDown(e);
      }
    }
  }
}
