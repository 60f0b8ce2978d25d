namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape main line type repository.
    /// </summary>
    public interface IShapeMainLineTypeItemViewModel : IStaticRepositoryItem<ShapeMainLineType>
    {
    }
}
