namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the take down auxiliary open instruction repository.
    /// </summary>
    public interface ITakeDownAuxiliaryOpenInstructionItemViewModel : IStaticRepositoryItem<TakeDownAuxiliaryOpenInstruction?>
    {
    }
}
