namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the jacquard picture side items.
    /// </summary>
    public interface IJacquardPictureSideViewModel : IStaticRepository<IJacquardPictureSideItemViewModel>
    {
    }
}
