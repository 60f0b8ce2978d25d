using System;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Represents a transaction bloack.
    /// </summary>
    public class TransactionUnit : IDisposable
    {
        private readonly IInternalTransactionManager transactionManager;
        private readonly bool performTransaction;
        private bool openedCloseHandled = false;

        /// <summary>
        /// Initializes a new instance of the TransactionUnit class.
        /// </summary>
        /// <param name="transactionId">The unique id of this transaction.</param>
        /// <param name="withTransaction">Indicates if it will start a transaction or just join an existing one.</param>
        public TransactionUnit(TransactionId transactionId, Boolean withTransaction = true)
        {
            this.transactionManager =
                (IInternalTransactionManager)DependencyInjectionFactory.GetInstance<ITransactionManager>();

            // Only the outermost unit starts the transaction. A nested unit joins it and does not
            // commit on dispose.
            if (!this.transactionManager.IsTransactionOpened)
            {
                if (this.transactionManager.Mode == TransactionMode.Commit)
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
                // Unlike TransactionBlock, the return of StartTransaction is ignored. Whether this
                // unit commits depends only on whether the manager is in a transaction afterwards.
                this.transactionManager.StartTransaction(transactionId);
                performTransaction = this.transactionManager.IsTransactionOpened;
            }

            // Task handling below applies only in commit mode.
            if (this.transactionManager.Mode != TransactionMode.Commit)
                return;

            // A missing task gets a new one. An open task, neither committed nor rolled back, is
            // marked so the coming changes merge into it. A finished task is left alone.
            if (this.transactionManager.Current == null)
                this.transactionManager.StartTask();
            else if (this.transactionManager.Current.IsOpened)
                this.transactionManager.UseMergedTransaction = true;
        }

        public void Dispose()
        {
            this.DisposeInternal(true);
            GC.SuppressFinalize(this);
        }

        public void Close()
        {
            this.Dispose();
        }

        private void DisposeInternal(bool executeTransaction)
        {
            if (this.openedCloseHandled)
                return;


            // Commit runs only if this unit began the transaction. Nested units leave the commit
            // to the outermost one.
            if (executeTransaction && this.performTransaction)
            {
                this.transactionManager.CloseTransaction();
            }

            this.openedCloseHandled = true;
        }
    }
}
