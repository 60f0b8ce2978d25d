namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the WMN type items.
    /// </summary>
    public interface IWmnTypeViewModel : IStaticRepository<IWmnTypeItemViewModel>
    {
    }
}
