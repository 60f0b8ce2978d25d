namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the target row kind repository.
    /// </summary>
    public interface ITargetRowKindItemViewModel : IStaticRepositoryItem<TargetRowKind>
    {
    }
}
