/*
 * Code-behind for the carriage speed table view that catches copy and paste hotkeys before its
 * children handle them. The configured hotkey service maps each key press to an action. When the
 * view model's data grid has keyboard focus and a selection, the matching view model command runs
 * on the selected items and the key is stopped. Every other key goes on to the base handler.
 */
using System.Windows;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
  /// <summary>
  /// Interaction logic for TableCarriageSpeedControl.xaml
  /// </summary>
  public partial class TableCarriageSpeedControl : TableControlBase
  {
    public TableCarriageSpeedControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Null until a TableCarriageSpeedControlViewModel is set as DataContext, which is why both
    /// hotkey branches check it first.
    /// </summary>
    public TableCarriageSpeedControlViewModel ViewModel
    {
      get { return DataContext as TableCarriageSpeedControlViewModel; }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      var hotKeyAction = Lanvemex.DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
      var handled = false;
      switch (hotKeyAction)
      {
        case HotkeyActions.Copy:
        {
          if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
          {
            if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
            {
              ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
            }
            // The key is marked handled even when CanExecute refuses, so a focused grid with a
            // selection never passes copy on.
            handled = true;
          }
          break;
        }
        case HotkeyActions.Paste:
        {
          if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
          {
            if (ViewModel.PasteCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
            {
              ViewModel.PasteCommand.Execute(ViewModel.DataGridControl.SelectedItems);
            }
            handled = true;
          }
          break;
        }
        default:
          base.OnPreviewKeyDown(e);
          return;
      }

      // When the view model is missing, the grid lacks focus or nothing is selected, handled stays
      // false and the base handler still receives the key.
      e.Handled = handled;
      if (!e.Handled)
      {
        base.OnPreviewKeyDown(e);
      }
    }
  }
}
