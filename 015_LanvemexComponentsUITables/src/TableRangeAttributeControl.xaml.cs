/*
 * Intercepts the Copy and Paste hotkeys for the table and runs the view model's matching command
 * on the data grid's selected items. Any other hotkey goes straight to the base handler.
 */
namespace Lanvemex.Components.UI.Tables
{
  using System.Windows;
  using System.Windows.Input;

  using Lanvemex.Components.UI;

  /// <summary>
  /// Interaction logic for TableRangeAttributeControl.xaml
  /// </summary>
  public partial class TableRangeAttributeControl : TableControlBase
  {
    public TableRangeAttributeControl()
    {
      this.InitializeComponent();
    }

    public TableRangeAttributeControlViewModel ViewModel => DataContext as TableRangeAttributeControlViewModel;

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      var hotKey = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
      var isHandled = false;

      switch (hotKey)
      {
        case HotkeyActions.Copy:
          {
            // The key is consumed only when the grid has keyboard focus and a selection, and it is
            // marked handled even when CanExecute refuses, so it does not fall through.
            if ((this.ViewModel != null) && this.ViewModel.DataGridControl.IsKeyboardFocusWithin && (this.ViewModel.DataGridControl.SelectedItems.Count > 0))
            {
              if (this.ViewModel.CopyCommand.CanExecute(this.ViewModel.DataGridControl.SelectedItems))
              {
                this.ViewModel.CopyCommand.Execute(this.ViewModel.DataGridControl.SelectedItems);
              }

              isHandled = true;
            }
          }
          break;
        case HotkeyActions.Paste:
          {
            if ((this.ViewModel != null) && this.ViewModel.DataGridControl.IsKeyboardFocusWithin && (this.ViewModel.DataGridControl.SelectedItems.Count > 0))
            {
              if (this.ViewModel.PasteCommand.CanExecute(this.ViewModel.DataGridControl.SelectedItems))
              {
                this.ViewModel.PasteCommand.Execute(this.ViewModel.DataGridControl.SelectedItems);
              }

              isHandled = true;
            }
          }
          break;
        // Returns right after the base call, so the base handler is not invoked a second time
        // below.
        default:
          base.OnPreviewKeyDown(e);
          return;
      }

      e.Handled = isHandled;
      // Copy or Paste without grid focus or without a selection reaches the base handler here.
      if (!e.Handled)
      {
        base.OnPreviewKeyDown(e);
      }
    }
  }
}
