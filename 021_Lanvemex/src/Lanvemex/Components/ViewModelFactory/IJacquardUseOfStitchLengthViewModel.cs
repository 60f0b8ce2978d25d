namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the jacquard use of stitch length items.
    /// </summary>
    public interface IJacquardUseOfStitchLengthViewModel : IStaticRepository<IJacquardUseOfStitchLengthItemViewModel>
    {
    }
}
