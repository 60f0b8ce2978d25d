namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the WMN type repository.
    /// </summary>
    public interface IWmnTypeItemViewModel : IStaticRepositoryItem<WMNType?>
    {
    }
}
