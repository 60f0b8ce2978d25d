namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData;

    /// <summary>
    /// Bindable item of the shape flag repository.
    /// </summary>
    public interface IShapeFlagItemViewModel : IStaticRepositoryItem<ShapeFlags>
    {
    }
}
