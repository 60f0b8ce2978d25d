namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape stepping direction items.
    /// </summary>
    public interface IShapeSteppingDirectionViewModel : IStaticRepository<IShapeSteppingDirectionItemViewModel>
    {
    }
}
