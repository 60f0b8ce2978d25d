namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Table presenter of a knitting element's data.
    /// </summary>
    public interface IKnittingElementDataViewModel : ITablePresenterViewModel
    {
    }
}
