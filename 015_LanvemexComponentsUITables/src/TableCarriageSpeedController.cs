/*
 * Builds the carriage speed table view and its view model from a supplied table view model, joins
 * them through DataContext, and exposes the view for hosting. Init must run before View is read or
 * Cleanup is called, because Cleanup calls into the view model it created.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
  public class TableCarriageSpeedController : ITableCarriageSpeedController, ICleanup
  {
    private TableCarriageSpeedControl view;
    public FrameworkElement View
    {
      get { return view; }
    }

    private TableCarriageSpeedControlViewModel viewModel;
    public void Init(ITableCarriageSpeedViewModel tableCarriageSpeedViewModel)
    {
      view = new TableCarriageSpeedControl();
      viewModel = new TableCarriageSpeedControlViewModel(tableCarriageSpeedViewModel);
      view.DataContext = viewModel;
    }

    public void Cleanup()
    {
      viewModel.Cleanup();
      viewModel = null;
      view = null;
    }
  }
}
