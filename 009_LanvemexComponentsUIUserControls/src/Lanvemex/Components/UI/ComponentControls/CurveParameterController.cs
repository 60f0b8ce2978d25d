/*
 * Pairs a lazily created curve parameter control with a view model built in Init; Init must run
 * before Cleanup or UseTableItemShapeLine, because both use that view model.
 */
namespace Lanvemex.Components.UI.ComponentControls
{
  using System.Windows;

  using Lanvemex.Components.UI.UserControls;
  using Lanvemex.Components.ViewModelFactory;

  public class CurveParameterController : ICurveParameterController
  {
    private CurveParameterControl view;
    private CurveParameterControlViewModel viewModel;

    public FrameworkElement View
    {
      get
      {
        // Creates the control on first access, so Init can bind a view model even if nothing has
        // read View yet.
        return this.view ?? (this.view = new CurveParameterControl());
      }
    }

    public void Cleanup()
    {
      this.viewModel.Cleanup();
    }

    public void Init(bool isTelrozo, ITableItemShapeLineViewModel tableItemShapeLineViewModel, ISingleShapeViewModel singleShapeViewModel)
    {
      this.viewModel = new CurveParameterControlViewModel(isTelrozo, tableItemShapeLineViewModel);

      this.View.DataContext = this.viewModel;
    }

    public void UseTableItemShapeLine(ITableItemShapeLineViewModel tableItemShapeLineViewModel)
    {
      this.viewModel.TableItemShapeLineViewModel = tableItemShapeLineViewModel;
    }

  }
}
