namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape curve type items.
    /// </summary>
    public interface IShapeCurveTypeViewModel : IStaticRepository<IShapeCurveTypeItemViewModel>
    {
    }
}
