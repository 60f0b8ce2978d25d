namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the jacquard use of stitch length repository.
    /// </summary>
    public interface IJacquardUseOfStitchLengthItemViewModel : IStaticRepositoryItem<JacquardUseOfStitchLength>
    {
    }
}
