namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape mark line pos items.
    /// </summary>
    public interface IShapeMarkLinePosViewModel : IStaticRepository<IShapeMarkLinePosItemViewModel>
    {
    }
}
