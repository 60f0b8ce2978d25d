namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the stepping height repository.
    /// </summary>
    public interface ISteppingHeightItemViewModel : IStaticRepositoryItem<SteppingHeight>
    {
    }
}
