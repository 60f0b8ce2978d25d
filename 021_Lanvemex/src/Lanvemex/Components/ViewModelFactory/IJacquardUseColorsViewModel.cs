namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the jacquard use colors items.
    /// </summary>
    public interface IJacquardUseColorsViewModel : IStaticRepository<IJacquardUseColorsItemViewModel>
    {
    }
}
