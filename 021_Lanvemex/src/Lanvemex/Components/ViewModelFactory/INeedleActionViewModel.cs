namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the needle action items.
    /// </summary>
    public interface INeedleActionViewModel : IStaticRepository<INeedleActionItemViewModel>
    {
    }
}
