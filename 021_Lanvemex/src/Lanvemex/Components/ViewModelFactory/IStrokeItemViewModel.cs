namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for stroke control data.
    /// </summary>
    public interface IStrokeItemViewModel : IControlDataRepositoryItem<IControlDataStrokeRw>
    {
    }
}
