namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for presser foot control data.
    /// </summary>
    public interface IPresserFootItemViewModel : IControlDataRepositoryItem<IControlDataPresserFootRw>
    {
    }
}
