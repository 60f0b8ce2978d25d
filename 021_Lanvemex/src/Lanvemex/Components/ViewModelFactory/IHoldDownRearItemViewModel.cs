namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for hold down rear control data.
    /// </summary>
    public interface IHoldDownRearItemViewModel : IControlDataRepositoryItem<IControlDataHoldDownRearRw>
    {
    }
}
