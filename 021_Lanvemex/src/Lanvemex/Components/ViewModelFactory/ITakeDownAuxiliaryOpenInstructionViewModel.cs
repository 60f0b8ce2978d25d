namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the take down auxiliary open instruction items.
    /// </summary>
    public interface ITakeDownAuxiliaryOpenInstructionViewModel : IStaticRepository<ITakeDownAuxiliaryOpenInstructionItemViewModel>
    {
    }
}
