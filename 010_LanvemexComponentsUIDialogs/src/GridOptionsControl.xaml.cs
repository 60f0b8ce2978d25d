/*
 * Hosts the grid option inputs, creates its own GridOptionsControlViewModel as data context, and
 * hands that instance to containing dialogs through ViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Lanvemex.Components.UI.Dialogs
{
  public partial class GridOptionsControl : UserControl
  {
    //
    // constructors
    public GridOptionsControl()
    {
      this.InitializeComponent();
      this.DataContext = new GridOptionsControlViewModel();
    }

    public GridOptionsControlViewModel ViewModel
    {
      get { return this.DataContext as GridOptionsControlViewModel; }
    }
  }
}
