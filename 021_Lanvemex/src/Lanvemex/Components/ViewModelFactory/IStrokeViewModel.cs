namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the stroke control data items.
    /// </summary>
    public interface IStrokeViewModel : IControlDataRepository<IStrokeItemViewModel, IControlDataStrokeRw>
    {
    }
}
