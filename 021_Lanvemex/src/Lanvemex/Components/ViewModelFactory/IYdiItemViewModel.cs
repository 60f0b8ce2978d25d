namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository item of the YDI table.
    /// </summary>
    public interface IYdiItemViewModel : ITableRepositoryItem
    {
    }
}
