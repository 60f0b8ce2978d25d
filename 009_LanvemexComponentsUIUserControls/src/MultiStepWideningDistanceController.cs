/*
 * Connects a widening-distance view to its view model. View creates the view on first access and
 * keeps it. Init builds a view model from the shape and table-line view models and hands it to the
 * view. Update forwards non-null lines, and Cleanup passes on to the view model, so Init has to
 * run first.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    public class MultiStepWideningDistanceController : IMultiStepWideningDistanceController, ICleanup
    {
        private MultiStepWideningDistanceView view;
        private MultiStepWideningDistanceViewModel viewModel;

        public FrameworkElement View => view ?? (view = new MultiStepWideningDistanceView());

        public void Init(ISingleShapeViewModel singleShapeViewModel,
            ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            viewModel = new MultiStepWideningDistanceViewModel(singleShapeViewModel, tableItemShapeLineViewModel);
            ((MultiStepWideningDistanceView)View).ViewModel = viewModel;
        }

        public void Update(ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            if (tableItemShapeLineViewModel != null)
            {
                // Calls made before Init do nothing, because the view model is still null.
                viewModel?.Update(tableItemShapeLineViewModel);
            }
        }

        public void Cleanup()
        {
            viewModel.Cleanup();
        }
    }
}
