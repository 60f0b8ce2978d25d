namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Implemented by objects whose changes are recorded as task items; the transaction manager
    /// calls back into it on undo, redo and reset.
    /// </summary>
    public interface ITransactionClient
    {
        /// <summary>
        /// Call backs if any new items have been added to a client and needs to fire update notifications.
        /// </summary>
        void UpdateTransactionClient();

        /// <summary>
        /// Call backs for reverting to it's original state.
        /// </summary>
        void ResetChanges();

        /// <summary>
        /// Client callback to handle the undo operation.
        /// </summary>
        void HandleUndoOperation(ITaskItemDataBase element);

        /// <summary>
        /// Client callback to handle the redo operation.
        /// </summary>
        void HandleRedoOperation(ITaskItemDataBase element);
    }
}
