namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the height calculation kind repository.
    /// </summary>
    public interface IHeightCalculationKindItemViewModel : IStaticRepositoryItem<HeightCalculationKind>
    {
    }
}
