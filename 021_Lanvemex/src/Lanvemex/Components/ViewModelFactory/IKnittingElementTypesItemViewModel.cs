namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.KnittingElement;

    /// <summary>
    /// Bindable item of the knitting element types repository.
    /// </summary>
    public interface IKnittingElementTypesItemViewModel : IStaticRepositoryItem<KnittingElementTypes>
    {
    }
}
