namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the cycle behavior type repository.
    /// </summary>
    public interface ICycleBehaviorTypeItemViewModel : IStaticRepositoryItem<CycleBehaviorType>
    {
    }
}
