namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the jacquard picture side repository.
    /// </summary>
    public interface IJacquardPictureSideItemViewModel : IStaticRepositoryItem<JacquardPictureSide>
    {
    }
}
