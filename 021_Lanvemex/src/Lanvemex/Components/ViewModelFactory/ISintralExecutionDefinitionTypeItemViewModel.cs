namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the sintral execution definition type repository.
    /// </summary>
    public interface ISintralExecutionDefinitionTypeItemViewModel : IStaticRepositoryItem<SintralExecutionDefinitionType>
    {
    }
}
