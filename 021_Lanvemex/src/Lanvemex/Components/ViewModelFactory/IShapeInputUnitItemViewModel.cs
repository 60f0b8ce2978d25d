namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape input unit repository.
    /// </summary>
    public interface IShapeInputUnitItemViewModel : IStaticRepositoryItem<ShapeInputUnit>
    {
    }
}
