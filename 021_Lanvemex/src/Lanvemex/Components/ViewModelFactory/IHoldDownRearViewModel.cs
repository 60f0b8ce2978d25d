namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the hold down rear control data items.
    /// </summary>
    public interface IHoldDownRearViewModel : IControlDataRepository<IHoldDownRearItemViewModel, IControlDataHoldDownRearRw>
    {
    }
}
