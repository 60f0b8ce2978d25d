namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the lock rearrange row control data items.
    /// </summary>
    public interface ILockRearrangeRowViewModel : IControlDataRepository<ILockRearrangeRowItemViewModel, IControlDataLockRearrangeRowRw>
    {
    }
}
