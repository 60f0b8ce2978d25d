namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository item of the YCI table.
    /// </summary>
    public interface IYciItemViewModel : ITableRepositoryItem
    {
    }
}
