namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the target row kind items.
    /// </summary>
    public interface ITargetRowKindViewModel : IStaticRepository<ITargetRowKindItemViewModel>
    {
    }
}
