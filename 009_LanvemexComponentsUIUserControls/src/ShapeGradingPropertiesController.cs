using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Controller that provides access to grading properties; i.e. properties of the currently selected shape.
    /// </summary>
    public class ShapeGradingPropertiesController : IShapeGradingPropertiesController, ICleanup
    {
        /// <summary>
        /// Created lazily and kept, so every reader of View shares one element and one DataContext.
        /// </summary>
        private ShapeGradingPropertiesView view;
        private ShapeGradingPropertiesViewModel viewModel;

        /// <summary>
        /// View Interface of the grading control.
        /// </summary>
        public FrameworkElement View
        {
            get { return view ?? (view = new ShapeGradingPropertiesView()); }
        }

        /// <summary>
        /// Called from the shell controller of LanvemexGrade that tells the controller that it's finally time to attach to the data and finish the initialization process.
        /// </summary>
        /// <param name="shapeDataViewModel">Shape viewmodel that is bound to the view</param>
        public void Init(IShapeDataViewModel shapeDataViewModel)
        {
            // A repeated Init replaces the view model and rebinds the same view, leaving the
            // earlier view model without cleanup.
            viewModel = new ShapeGradingPropertiesViewModel(shapeDataViewModel);
            View.DataContext = viewModel;
        }
        /// <summary>
        /// Tells the controller to finish all cleanup work before being removed from LanvemexGrade.
        /// </summary>
        public void Cleanup()
        {
            // Throws if Init was never called, because the view model is created only there.
            viewModel.Cleanup();
        }
    }
}
