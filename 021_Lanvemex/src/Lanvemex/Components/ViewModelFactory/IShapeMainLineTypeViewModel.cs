namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape main line type items.
    /// </summary>
    public interface IShapeMainLineTypeViewModel : IStaticRepository<IShapeMainLineTypeItemViewModel>
    {
    }
}
