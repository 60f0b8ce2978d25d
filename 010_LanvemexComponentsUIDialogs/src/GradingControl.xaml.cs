using System.Windows.Controls;
using JetBrains.Annotations;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Converter;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for GradingControl.xaml
  /// </summary>
  public partial class GradingControl : UserControl, ICleanup
  {
    public GradingControl([NotNull] GradingControlViewModel viewModel)
    {
      InitializeComponent();
      DataContext = viewModel;
    }

    /// <summary>
    ///   Gets the view model.
    /// </summary>
    /// <value>
    ///   The view model.
    /// </value>
    public GradingControlViewModel ViewModel => DataContext as GradingControlViewModel;

    /// <summary>
    ///   Performs cleanup at closing time.
    /// </summary>
    public void Cleanup()
    {
      // Cleanup relies on the view model set in the constructor; after DataContext is cleared,
      // ViewModel returns null, so a second call would throw.
      ViewModel.Cleanup();
      // Clearing DataContext drops the bindings to the view model that was just cleaned up, so
      // they no longer read from it.
      DataContext = null;
    }
  }
}
