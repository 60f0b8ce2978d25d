using System;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Represents a transaction bloack.
    /// </summary>
    public class WeakTransactionBlock : IDisposable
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
        /// Initializes a new instance of the WeakTransactionBlock class.
        /// </summary>
        /// <param name="transactionId">The unique id of this transaction.</param>
        /// <param name="withTransaction">Indicates if it will start a transaction or just join an existing one.</param>
        public WeakTransactionBlock(TransactionId transactionId, Boolean withTransaction = true)
        {
            // The cast means the registered ITransactionManager must also implement
            // IInternalTransactionManager. If it does not, construction throws
            // InvalidCastException.
            this.transactionManager =
                (IInternalTransactionManager)DependencyInjectionFactory.GetInstance<ITransactionManager>();

            // A block opened inside a running transaction only joins it. That leaves the outermost
            // block as the only one that may commit.
            if (!this.transactionManager.IsTransactionOpened)
            {
                // Outside commit mode no transaction is started here, so performTransaction keeps
                // its default of false.
                if (transactionManager.Mode == TransactionMode.Commit)
                {
                    this.performTransaction = withTransaction;
                }
            }
            else
            {
                this.performTransaction = false;
            }

            if (this.performTransaction)
            {
                // StartTransaction's return value decides whether this block commits on close. A
                // false result keeps the block from committing even though it asked to start the
                // transaction.
                this.commitTransaction = this.transactionManager.StartTransaction(transactionId);
                // This is read again after StartTransaction. If the manager did not actually enter a
                // transaction, the block will not commit.
                performTransaction = this.transactionManager.IsTransactionOpened;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the current instance.
        /// </summary>
        public void Dispose()
        {
            this.DisposeInternal(true);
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
        /// Disposes the transaction and if the current instance performed the transaction, executes the commit internally.
        /// </summary>
        /// <param name="executeTransaction">Indicates if the commit should be executed.</param>
        private void DisposeInternal(bool executeTransaction)
        {
            if (!this.openedCloseHandled)
            {

                // The commit needs both flags. Together they mean this block started the
                // transaction and the manager gave it the commit.
                if (executeTransaction && this.performTransaction && this.commitTransaction)
                {
                    this.transactionManager.CloseTransaction();
                }

                this.openedCloseHandled = true;
            }
        }

        #endregion
    }
}
