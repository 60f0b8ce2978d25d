namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the yarn quality unit repository.
    /// </summary>
    public interface IYarnQualityUnitItemViewModel : IStaticRepositoryItem<YarnQualityUnit>
    {
    }
}
