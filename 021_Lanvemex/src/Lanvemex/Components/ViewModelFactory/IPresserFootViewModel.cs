namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the presser foot control data items.
    /// </summary>
    public interface IPresserFootViewModel : IControlDataRepository<IPresserFootItemViewModel, IControlDataPresserFootRw>
    {
    }
}
