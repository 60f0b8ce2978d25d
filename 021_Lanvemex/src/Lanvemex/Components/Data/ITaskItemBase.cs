namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Root of the task items that a transaction task holds.
    /// </summary>
    public interface ITaskItemBase
    {
    }
}
