/*
 * Sizes the print customer layout dialog to fit the smallest attached screen, then applies window
 * settings read from inter-process data. When the window closes, its settings are written back,
 * and the closing event is passed to the view model.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  ///   Interaction logic for PrintCustomerLayoutDialog.xaml
  /// </summary>
  public partial class PrintCustomerLayoutDialog : DialogBase, IPrintCustomerLayoutDialog
  {
    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="PrintCustomerLayoutDialog" /> class.
    /// </summary>
    public PrintCustomerLayoutDialog()
    {
      InitializeComponent();

      // Starting at int.MaxValue lets the first screen always win the Min. For example, screens
      // 1920 and 1280 wide give a width of 1180.
      var height = int.MaxValue;
      var width = int.MaxValue;

      foreach (var screen in System.Windows.Forms.Screen.AllScreens)
      {
        width = System.Math.Min(width, screen.Bounds.Width - 100);
        height = System.Math.Min(height, screen.Bounds.Height - 100);
      }

      Height = height;
      Width = width;
      IsCancelSupported = false;
      DataContext = new PrintCustomerLayoutViewModel(this);

      var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();

      var size = interProcessData.GetPrintingCustomerDialog();

      // This comes after the screen-based size, so the saved settings are the last values set.
      this.WindowSettings = size;
    }

    /// <summary>
    /// Stores the window settings before handing the event args to the view model.
    /// </summary>
    private void OnClosing(object sender, CancelEventArgs e)
    {
      var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();

      interProcessData.SetPrintingCustomerDialog(this.WindowSettings);

      ((PrintCustomerLayoutViewModel)ViewModel).OnClosing(e);
    }

    #endregion Constructors
  }
}
