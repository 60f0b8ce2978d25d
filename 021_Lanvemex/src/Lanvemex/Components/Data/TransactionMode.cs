namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The way an <see cref="IInternalTransactionManager"/> handles the transactions it is given.
    /// </summary>
    public enum TransactionMode
    {
        /// <summary>
        /// Closed transactions are committed to the undo history.
        /// </summary>
        Commit
    }
}
