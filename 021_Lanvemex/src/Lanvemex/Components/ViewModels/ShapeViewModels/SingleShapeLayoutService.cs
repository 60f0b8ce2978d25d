using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.ViewModels.ShapeViewModels
{
    /// <summary>
    /// The layout of the single shapes as the DXF export lays them out. The preview of a single
    /// shape with its marked lines is the single shape itself: its lines and marks are laid
    /// out on the shape's own view model.
    /// </summary>
    public sealed class SingleShapeLayoutService
    {
        private static readonly SingleShapeLayoutService instance = new SingleShapeLayoutService();

        private SingleShapeLayoutService()
        {
        }

        public static SingleShapeLayoutService getInstance()
        {
            return instance;
        }

        public ISingleShapeViewModel GetMarkedLinesPreviewSingleShape(ISingleShapeViewModel singleShapeViewModel)
        {
            return singleShapeViewModel;
        }
    }
}
