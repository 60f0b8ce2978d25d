namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape curve type repository.
    /// </summary>
    public interface IShapeCurveTypeItemViewModel : IStaticRepositoryItem<ShapeCurveType>
    {
    }
}
