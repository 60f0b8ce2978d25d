namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the knitting technology items.
    /// </summary>
    public interface IKnittingTechnologyViewModel : IStaticRepository<IKnittingTechnologyItemViewModel>
    {
    }
}
