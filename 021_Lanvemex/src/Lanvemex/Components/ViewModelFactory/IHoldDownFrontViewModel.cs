namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the hold down front control data items.
    /// </summary>
    public interface IHoldDownFrontViewModel : IControlDataRepository<IHoldDownFrontItemViewModel, IControlDataHoldDownFrontRw>
    {
    }
}
