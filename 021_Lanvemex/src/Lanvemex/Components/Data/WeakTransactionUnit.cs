using System;

namespace Lanvemex.Components.Data
{
    public class WeakTransactionUnit : IDisposable
    {
        private readonly IInternalTransactionManager transactionManager;
        private bool performTransaction;
        private bool openedCloseHandled = false;
        private bool mergedTask = true;


        public WeakTransactionUnit(TransactionId transactionid)
        {
            this.transactionManager = (IInternalTransactionManager)DependencyInjectionFactory.GetInstance<ITransactionManager>();

            // Outside commit mode, this unit always tries to start a transaction and opens a new
            // task. The result of StartTransaction decides whether it commits on close.
            if (this.transactionManager.Mode != TransactionMode.Commit)
            {
                this.performTransaction = this.transactionManager.StartTransaction(transactionid);
                this.transactionManager.StartTask();
                return;
            }
            if (transactionManager.Current == null)
            {
                transactionManager.StartTask();
            }
            else if (transactionManager.Current.IsOpened)
            {
                transactionManager.UseMergedTransaction = true;
            }
            else
            {
                // Once the active task is committed or rolled back, nothing merges into it. The
                // closing CloseTask is therefore skipped.
                mergedTask = false;
            }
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

            // Nothing is committed while a transaction is still running at dispose time. That
            // leaves the commit to whoever opened it.
            if (executeTransaction && !transactionManager.IsTransactionOpened)
            {
                // A unit that started its own transaction commits it fully. Otherwise a merged or
                // new task is committed with CloseTask.
                if (this.performTransaction)
                {
                    this.transactionManager.CloseTransaction();
                }
                else if (this.mergedTask)
                {
                    this.transactionManager.CloseTask();
                }
            }

            this.openedCloseHandled = true;
        }
    }
}
