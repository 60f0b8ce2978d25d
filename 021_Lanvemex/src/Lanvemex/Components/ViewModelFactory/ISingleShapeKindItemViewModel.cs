namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the single shape kind repository.
    /// </summary>
    public interface ISingleShapeKindItemViewModel : IStaticRepositoryItem<SingleShapeKind>
    {
    }
}
