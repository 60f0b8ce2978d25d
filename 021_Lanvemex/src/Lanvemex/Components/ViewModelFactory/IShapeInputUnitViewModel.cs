namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape input unit items.
    /// </summary>
    public interface IShapeInputUnitViewModel : IStaticRepository<IShapeInputUnitItemViewModel>
    {
    }
}
