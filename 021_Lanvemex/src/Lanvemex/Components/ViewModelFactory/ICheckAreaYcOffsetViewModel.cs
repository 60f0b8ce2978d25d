namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the check area YC offset control data items.
    /// </summary>
    public interface ICheckAreaYcOffsetViewModel : IControlDataRepository<ICheckAreaYcOffsetItemViewModel, IControlDataCheckAreaYcOffsetRw>
    {
    }
}
