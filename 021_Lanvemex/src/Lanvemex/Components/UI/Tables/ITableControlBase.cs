namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// A table view (TableControlBase), whose copy and paste keys go to its view model's commands.
    /// </summary>
    public interface ITableControlBase
    {
    }
}
