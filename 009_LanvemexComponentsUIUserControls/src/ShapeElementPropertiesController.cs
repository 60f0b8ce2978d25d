using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View controller of a shape element's properties, the content of the shape element properties
    /// dialog: Init makes the ShapeElementPropertiesViewModel of the element and shows it in the
    /// ShapeElementPropertiesView.
    /// </summary>
    public class ShapeElementPropertiesController : IShapeElementPropertiesController
    {
        private ShapeElementPropertiesView view;

        private ShapeElementPropertiesViewModel viewModel;

        public FrameworkElement View
        {
            get { return view ?? (view = new ShapeElementPropertiesView()); }
        }

        public void Init(IShapeElementViewModel shapeElementViewModel)
        {
            viewModel = new ShapeElementPropertiesViewModel(shapeElementViewModel);
            View.DataContext = viewModel;
        }

        public void Cleanup()
        {
            viewModel.Cleanup();
        }
    }
}
