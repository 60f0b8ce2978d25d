namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the height calculation kind items.
    /// </summary>
    public interface IHeightCalculationKindViewModel : IStaticRepository<IHeightCalculationKindItemViewModel>
    {
    }
}
