namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape element type repository.
    /// </summary>
    public interface IShapeElementTypeItemViewModel : IStaticRepositoryItem<ShapeElementType>
    {
    }
}
