namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the single shape kind items.
    /// </summary>
    public interface ISingleShapeKindViewModel : IStaticRepository<ISingleShapeKindItemViewModel>
    {
    }
}
