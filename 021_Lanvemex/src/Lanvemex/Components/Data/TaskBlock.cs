using System;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Represents a transaction bloack.
    /// </summary>
    public class TaskBlock : IDisposable
    {
        #region Private members

        /// <summary>
        /// Holds whether Open and Close was called.
        /// </summary>
        private bool openedCloseHandled = false;

        /// <summary>
        /// Holds whether this instance perfomed the begin of transaction else false.
        /// </summary>
        private readonly bool beginCommitedTransaction;

        /// <summary>
        /// The transaction manager
        /// </summary>
        private readonly IInternalTransactionManager transactionManager;

        /// <summary>
        /// Holds a value indicating if the current instance performed the transaction.
        /// </summary>
        private readonly bool performTransaction;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TaskBlock class.
        /// </summary>
        /// <param name="withTask">The with task.</param>
        public TaskBlock(Boolean withTask = true)
        {
            // Unlike the transaction blocks, this one tolerates a null manager. The constructor
            // returns early, and Dispose does nothing.
            this.transactionManager = (IInternalTransactionManager)DependencyInjectionFactory.GetInstance<ITransactionManager>();
            this.performTransaction = withTask;

            if (this.transactionManager == null)
                return;

            // Outside commit mode, or with withTask false, beginCommitedTransaction stays false.
            // Dispose will then never call CloseTask.
            if (this.transactionManager.Mode == TransactionMode.Commit && this.performTransaction)
            {
                this.beginCommitedTransaction = true;

                // With no active task, one is created here so there is a task to commit on
                // dispose.
                if (this.transactionManager.Current == null)
                {
                    // Force Transaction Start even when no Data is changed
                    this.transactionManager.StartTask();
                }
                else if (!this.transactionManager.Current.IsSealed)
                {
                    // Task is already running, commit it only if it was not committed yet
                    this.beginCommitedTransaction = this.transactionManager.Current.IsOpened;
                }
            }
        }

        /// <summary>
        /// This returns null when there is no active task or when the active task was rolled back.
        /// Callers must handle null.
        /// </summary>
        public ITransactionTask TransactionTask
        {
            get
            {
                // A block built with a null manager has no task either.
                if (this.transactionManager?.Current == null)
                    return null;
                if (this.transactionManager.Current.IsSealed)
                    return null;

                return this.transactionManager.Current;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the current instance.
        /// </summary>
        public void Dispose()
        {
            DisposeInternal(true);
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
        /// Disposes the transaction.
        /// </summary>
        /// <param name="executeTransaction">Indicates if the task commit should be executed.</param>
        private void DisposeInternal(bool executeTransaction)
        {
            // A second Dispose or Close returns here, so CloseTask runs at most once per block.
            if (this.openedCloseHandled)
                return;
            if (transactionManager == null) return;
            // The mode is checked again at dispose time. If the manager left commit mode after
            // construction, the task is not committed.
            if (executeTransaction &&
                this.transactionManager.Mode == TransactionMode.Commit &&
                this.performTransaction &&
                this.beginCommitedTransaction)
            {
                this.transactionManager.CloseTask();
            }

            this.openedCloseHandled = true;
        }

        #endregion
    }
}
