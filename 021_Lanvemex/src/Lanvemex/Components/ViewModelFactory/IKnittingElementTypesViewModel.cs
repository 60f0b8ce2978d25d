namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the knitting element types items.
    /// </summary>
    public interface IKnittingElementTypesViewModel : IStaticRepository<IKnittingElementTypesItemViewModel>
    {
    }
}
