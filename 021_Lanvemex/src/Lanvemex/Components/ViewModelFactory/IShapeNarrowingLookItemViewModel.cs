namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape narrowing look repository.
    /// </summary>
    public interface IShapeNarrowingLookItemViewModel : IStaticRepositoryItem<ShapeNarrowingLook>
    {
    }
}
