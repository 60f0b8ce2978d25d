/*
 * Scopes a merged transaction: construction switches on the shared transaction manager's
 * UseMergedTransaction flag, and Dispose or Close switches it off. Outside commit mode, disposing
 * also closes the manager's transaction.
 */
using System;

namespace Lanvemex.Components.Data
{
    public class MergedTransaction : IDisposable
    {
        private readonly IInternalTransactionManager transactionManager;

        private readonly bool performTransaction;

        private bool openedCloseHandled = false;

        public MergedTransaction()
        {
            this.transactionManager =
                (IInternalTransactionManager)DependencyInjectionFactory.GetInstance<ITransactionManager>();

            // Read once here, so a mode change inside the scope does not alter whether Dispose
            // calls CloseTransaction.
            performTransaction = this.transactionManager.Mode != TransactionMode.Commit;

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
            // Repeated Dispose or Close calls do nothing after the first completes.
            if (this.openedCloseHandled)
                return;

            if (executeTransaction)
            {
                // UseMergedTransaction is reset before committing, so the flag does not leak past this
                // scope. This holds even if Commit throws.
                this.transactionManager.UseMergedTransaction = false;

                if (this.performTransaction)
                {
                    this.transactionManager.CloseTransaction();
                }
            }

            // Set only after the steps above, so if CloseTransaction throws, a later Dispose runs
            // it again.
            this.openedCloseHandled = true;
        }
    }
}
