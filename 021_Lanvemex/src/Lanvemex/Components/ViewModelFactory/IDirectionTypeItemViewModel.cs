namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the direction type repository.
    /// </summary>
    public interface IDirectionTypeItemViewModel : IStaticRepositoryItem<DirectionType?>
    {
    }
}
