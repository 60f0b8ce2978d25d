/*
 * Creates the table control and its view model and binds them through DataContext. Init must
 * precede Cleanup, which dereferences the view model, cleans it up and then releases both
 * references.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
  public class TableRangeAttributeController : ITableRangeAttributeController, ICleanup
  {
    private TableRangeAttributeControl view;
    private TableRangeAttributeControlViewModel viewModel;

    public FrameworkElement View => this.view;

    public void Init(ITableRangeAttributeViewModel tableRangeAttributeViewModel)
    {
      this.view = new TableRangeAttributeControl();

      this.viewModel = new TableRangeAttributeControlViewModel(tableRangeAttributeViewModel);
      this.view.DataContext = this.viewModel;
    }

    public void Cleanup()
    {
      this.viewModel.Cleanup();
      this.viewModel = null;
      this.view = null;
    }
  }
}
