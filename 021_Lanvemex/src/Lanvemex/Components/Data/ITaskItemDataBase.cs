namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Defines a transactional item that belongs to a transaction client.
    /// </summary>
    public interface ITaskItemDataBase
    {
        /// <summary>
        /// Gets the client which handles undo and redo of this item.
        /// </summary>
        ITransactionClient Client { get; }
    }
}
