namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the knitting range end items.
    /// </summary>
    public interface IKnittingRangeEndViewModel : IStaticRepository<IKnittingRangeEndItemViewModel>
    {
    }
}
