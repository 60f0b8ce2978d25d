namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Machine;

    /// <summary>
    /// Bindable item of the YC type repository.
    /// </summary>
    public interface IYcTypeItemViewModel : IStaticRepositoryItem<YcType>
    {
    }
}
