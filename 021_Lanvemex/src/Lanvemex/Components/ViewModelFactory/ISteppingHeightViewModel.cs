namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the stepping height items.
    /// </summary>
    public interface ISteppingHeightViewModel : IStaticRepository<ISteppingHeightItemViewModel>
    {
    }
}
