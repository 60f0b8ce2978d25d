namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape input type repository.
    /// </summary>
    public interface IShapeInputTypeItemViewModel : IStaticRepositoryItem<ShapeInputType>
    {
    }
}
