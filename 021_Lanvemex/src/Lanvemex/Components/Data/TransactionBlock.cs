using System;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Class for Transaction block
    /// </summary>
    public class TransactionBlock : IDisposable
    {

        #region Private members

        /// <summary>
        /// Holds whether Open and Close was called.
        /// </summary>
        private bool openedCloseHandled = false;

        /// <summary>
        /// The transaction manager
        /// </summary>
        private readonly IInternalTransactionManager transactionManager;

        /// <summary>
        /// Holds a value indicating if the current instance performed the transaction.
        /// </summary>
        private readonly bool performTransaction;

        /// <summary>
        /// Holds a value indicating if a database transaction should be committed.
        /// </summary>
        private readonly bool commitTransaction;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TransactionBlock class.
        /// </summary>
        /// <param name="transactionId">The unique id of this transaction.</param>
        /// <param name="withTransaction">Indicates if it will start a transaction or just join an existing one.</param>
        public TransactionBlock(TransactionId transactionId, Boolean withTransaction = true)
        {
            this.transactionManager =
                (IInternalTransactionManager)DependencyInjectionFactory.GetInstance<ITransactionManager>();

            // Only the outermost block starts the transaction; a nested one joins it.
            this.performTransaction = withTransaction && !this.transactionManager.IsTransactionOpened &&
                                      this.transactionManager.Mode == TransactionMode.Commit;
            if (this.performTransaction)
            {
                this.commitTransaction = this.transactionManager.StartTransaction(transactionId);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Closes the current instance.
        /// </summary>
        public void Dispose()
        {
            // Passing true lets a block opened in commit mode commit its own transaction. A second
            // Dispose or Close does nothing, because the flag is already set.
            CloseInternal(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Closes the current instance. This method has the same effect as Dispose.   
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Closes the transaction and if the current instance performed the transaction, executes the commit internally.
        /// </summary>
        /// <param name="executeTransaction">Indicates if the commit should be executed.</param>
        private void CloseInternal(bool executeTransaction)
        {
            // This flag makes closing idempotent. Only the first Dispose or Close can reach
            // Commit.
            if (!this.openedCloseHandled)
            {
                // A commit needs all three conditions. The call must ask for it, this block must
                // have started the transaction, and the manager must have reported that this block
                // owns the commit.
                if (executeTransaction && this.performTransaction && this.commitTransaction)
                    this.transactionManager.CloseTransaction();
                this.openedCloseHandled = true;
            }
        }

        #endregion
    }
}
