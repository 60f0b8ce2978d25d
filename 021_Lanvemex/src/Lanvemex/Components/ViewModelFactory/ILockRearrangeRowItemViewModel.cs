namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for lock rearrange row control data.
    /// </summary>
    public interface ILockRearrangeRowItemViewModel : IControlDataRepositoryItem<IControlDataLockRearrangeRowRw>
    {
    }
}
