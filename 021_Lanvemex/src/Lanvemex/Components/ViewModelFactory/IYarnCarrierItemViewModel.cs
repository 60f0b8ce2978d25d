namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository item of the yarn carrier table.
    /// </summary>
    public interface IYarnCarrierItemViewModel : ITableRepositoryItem
    {
    }
}
