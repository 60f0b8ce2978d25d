namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the jacquard use colors repository.
    /// </summary>
    public interface IJacquardUseColorsItemViewModel : IStaticRepositoryItem<JacquardUseColors>
    {
    }
}
