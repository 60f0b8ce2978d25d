using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Controller that provides access to the shape grading description; i.e. when a shape is selected in the workspace.
    /// </summary>
    public class ShapeGradingDescriptionController : IShapeGradingDescriptionController, ICleanup
    {
        /// <summary>
        /// Stays null until View is first read or Init runs; the same instance is then kept for the
        /// controller's lifetime.
        /// </summary>
        private ShapeGradingDescriptionView view;
        private ShapeGradingDescriptionViewModel viewModel;

        /// <summary>
        /// View Interface of the grading control.
        /// </summary>
        public FrameworkElement View
        {
            get { return view ?? (view = new ShapeGradingDescriptionView()); }
        }

        /// <summary>
        /// Called from the shell controller of LanvemexGrade that tells the controller that it's finally time to attach to the data and finish the initialization process.
        /// </summary>
        /// <param name="shapeDataViewModel">Shape viewmodel that is bound to the view</param>
        public void Init(IShapeDataViewModel shapeDataViewModel)
        {
            // Going through View creates the view if the shell has not asked for it yet, so
            // binding never needs an existing view.
            viewModel = new ShapeGradingDescriptionViewModel(shapeDataViewModel);
            View.DataContext = viewModel;
        }

        /// <summary>
        /// Tells the controller to finish all cleanup work before being removed from LanvemexGrade.
        /// </summary>
        public void Cleanup()
        {
            // Throws if Init was never called; only the view model from the latest Init is cleaned
            // up.
            viewModel.Cleanup();
        }
    }
}
