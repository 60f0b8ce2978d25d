namespace Lanvemex.Components.Data
{
    /// <summary>
    /// An entry of a transaction task (data object, data set or parameter set).
    /// </summary>
    public interface ITaskItemBase
    {
    }
}
