namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the sintral instruction position items.
    /// </summary>
    public interface ISintralInstructionPositionViewModel : IStaticRepository<ISintralInstructionPositionItemViewModel>
    {
    }
}
