namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape stepping direction repository.
    /// </summary>
    public interface IShapeSteppingDirectionItemViewModel : IStaticRepositoryItem<ShapeSteppingDirection>
    {
    }
}
