namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for hold down front control data.
    /// </summary>
    public interface IHoldDownFrontItemViewModel : IControlDataRepositoryItem<IControlDataHoldDownFrontRw>
    {
    }
}
