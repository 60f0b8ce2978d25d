namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the cycle behavior type items.
    /// </summary>
    public interface ICycleBehaviorTypeViewModel : IStaticRepository<ICycleBehaviorTypeItemViewModel>
    {
    }
}
