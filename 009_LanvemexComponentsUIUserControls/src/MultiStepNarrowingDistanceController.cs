/*
 * Holds one lazily created view and one view model, tying them together in Init: the view model is
 * built from the two given view models and assigned to the view, which makes it the view's data
 * context. Update passes non-null line view models on to the view model, and Cleanup passes
 * cleanup on as well. Init must run before Cleanup, because Cleanup uses viewModel without a null
 * check.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Control for displaying/editing multistep narrowing distances
    /// </summary>
    public class MultiStepNarrowingDistanceController : IMultiStepNarrowingDistanceController, ICleanup
    {
        private MultiStepNarrowingDistanceView view;

        private MultiStepNarrowingDistanceViewModel viewModel;

        public FrameworkElement View
        {
            // The view is built on the first read and reused afterwards, so Init and outside
            // callers share one instance.
            get { return view ?? (view = new MultiStepNarrowingDistanceView()); }
        }

        public void Init(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            viewModel = new MultiStepNarrowingDistanceViewModel(singleShapeViewModel, tableItemShapeLineViewModel);
            ((MultiStepNarrowingDistanceView)View).ViewModel = viewModel;
        }

        public void Update(ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            if (tableItemShapeLineViewModel != null)
            {
                // The null-conditional makes an Update before Init do nothing.
                viewModel?.Update(tableItemShapeLineViewModel);
            }
        }

        public void Cleanup()
        {
            viewModel.Cleanup();
        }
    }
}
