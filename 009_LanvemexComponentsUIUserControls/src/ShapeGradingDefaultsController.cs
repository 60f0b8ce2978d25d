using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Controller that provides access to the shape grading defaults; i.e. when no shape is selected in the workspace.
    /// </summary>
    public class ShapeGradingDefaultsController : IShapeGradingDefaultsController, ICleanup
    {
        /// <summary>
        /// Created lazily by the View getter, so it stays null until the view is first requested or
        /// either Init runs.
        /// </summary>
        private ShapeGradingDefaultsView view;
        private ShapeGradingDefaultsViewModel viewModel;

        /// <summary>
        /// View Interface of the grading defaults control.
        /// </summary>
        public FrameworkElement View
        {
            // The first read creates the view and later reads return the same instance, so the
            // DataContext set in Init stays on the element the shell shows.
            get { return view ?? (view = new ShapeGradingDefaultsView()); }
        }

        /// <summary>
        /// Called from the shell controller to tell the controller that it's finally time to attach to the data and finish the initialization process.
        /// </summary>
        /// <param name="shapeLineDefaultsViewModel">Shape line defaults (i.e. attributes) viewmodel that is bound to the view</param>
        public void Init(IDefaultShapeLineValuesViewModel shapeLineDefaultsViewModel)
        {
            // Calling either Init again replaces the view model without cleaning up the previous
            // one; only the latest one is reached by Cleanup.
            viewModel = new ShapeGradingDefaultsViewModel(shapeLineDefaultsViewModel);
            View.DataContext = viewModel;
        }

        /// <summary>
        /// Called from the shell controller that tells the controller to attach to main application commands and 
        /// finish the initialization process.
        /// </summary>
        /// <param name="gradingPropertiesDataViewModel">Grading Properties viewmodel that is bound to the view</param>
        public void Init(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel)
        {
            // Both overloads write the same field, so whichever Init ran last decides what the
            // view binds to.
            viewModel = new ShapeGradingDefaultsViewModel(gradingPropertiesDataViewModel);
            View.DataContext = viewModel;
        }

        /// <summary>
        /// Tells the controller to finish all cleanup work before being removed from the application.
        /// </summary>
        public void Cleanup()
        {
            // Throws if neither Init has run, since the view model is only created there.
            viewModel.Cleanup();
        }
    }
}
