namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the sintral execution definition type items.
    /// </summary>
    public interface ISintralExecutionDefinitionTypeViewModel : IStaticRepository<ISintralExecutionDefinitionTypeItemViewModel>
    {
    }
}
