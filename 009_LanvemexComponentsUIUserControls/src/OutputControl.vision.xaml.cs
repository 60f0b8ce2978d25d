/*
 * Hosts the output message list and forwards it to OutputControlViewModel: RefreshList rebuilds
 * the list from the view model, and a left-button release on a selected list item runs that
 * message's selection query.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using Lanvemex.Components.Infrastructure;
  using System.Windows.Controls;
  using System.Windows.Input;

  /// <summary>
  /// Interaktionslogik für OutputControl.vision.xaml
  /// </summary>
  public partial class OutputControl : UserControlBase, IOutputControl, ICleanup
  {
    public OutputControl()
    {
      InitializeComponent();
    }

    public OutputControlViewModel ViewModel
    {
      get
      {
        return this.viewModel;
      }
    }

    public void RefreshList()
    {
      ViewModel.RefreshList();
    }

    private void ListViewItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      var item = sender as ListViewItem;

      if (item != null)
      {
        // Releasing the mouse on an item that is already selected does not change SelectedMessage,
        // so the view model's setter would not fire; calling OnRunSelectionQuery here lets a
        // repeated click still highlight the message's rows.
        if (item.IsSelected)
        {
          var msg = item.Content as OutputControlViewModel.MessageWrapper;
          if (msg != null)
          {
            ViewModel.OnRunSelectionQuery(msg);
          }
        }
      }
    }
  }
}
