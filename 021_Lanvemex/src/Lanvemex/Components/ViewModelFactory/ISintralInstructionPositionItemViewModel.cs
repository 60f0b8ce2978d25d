namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the sintral instruction position repository.
    /// </summary>
    public interface ISintralInstructionPositionItemViewModel : IStaticRepositoryItem<SintralInstructionPosition>
    {
    }
}
