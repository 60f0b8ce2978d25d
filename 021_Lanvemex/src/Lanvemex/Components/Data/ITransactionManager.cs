using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Maintains the Transactions performed in the application.
    /// </summary>
    [SingletonAttribute]
    [Guid("067E8B47-11AD-425B-981A-4E3A474A791E")]
    public interface ITransactionManager
    {
        /// <summary>
        /// Starts a new Transaction
        /// </summary>
        /// <param name="transactionId"></param>
        /// <returns>Boolean indicates success.</returns>
        /// <remarks>
        /// Transaction is made up of task items. Each logical process is a task this contains
        /// the logical task and corresponding clients involved. Once this transaction is
        /// completed you can choose to undo it.
        /// </remarks>
        bool StartTransaction(TransactionId transactionId);

        /// <summary>
        /// Closes an already opened transaction.
        /// </summary>
        void CloseTransaction();

        /// <summary>
        /// Starts a new task in the transaction.
        /// </summary>
        void StartTask();

        /// <summary>
        /// Closes an already started task.
        /// </summary>
        void CloseTask();

        /// <summary>
        /// Opens a task on the top of current transaction group.
        /// </summary>
        bool OpenTask();

        /// <summary>
        /// Resets all on going transactions. 
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the current task being active or opened or null.
        /// </summary>
        ITransactionTask Current { get; }

        /// <summary>
        /// Gets whether a transaction is already opened and it yet to be closed.
        /// </summary>
        /// <remarks>
        /// This is used by the infrastructure code to tweak it's behavior to replace Undo history with the new
        /// transaction if one of it's type already exits. This check should be done immediately before
        /// <see cref="ITransactionManager.StartTransaction"/> is called by infrastructure code itself.
        /// </remarks>
        bool IsTransactionOpened { get; }

        /// <summary>
        /// Undoes the previous transaction.
        /// </summary>
        void Undo();

        /// <summary>
        /// Gets a Boolean that indicates whether the operation identified by the Command can be performed by the Operation Manager.
        /// </summary>
        /// <remarks>You also must check if the manager IsUndoRedoDisabled or not.</remarks>
        bool CanUndo { get; }

        /// <summary>
        /// Redoes the previous transaction
        /// </summary>
        void Redo();

        /// <summary>
        /// Gets a Boolean that indicates whether the operation identified by the Command can be performed by the Operation Manager.
        /// </summary>
        /// <remarks>You also must check if the manager IsUndoRedoDisabled or not.</remarks>
        bool CanRedo { get; }

        /// <summary>
        /// Gets whether the application is at undo-redo state or not.
        /// </summary>
        bool IsUndoRedoState { get; }

        /// <summary> Gets or sets whether performing undo-redo operations on all clients are disabled or not.
        /// By default, undo-redo will be enabled for all clients.
        /// </summary>
        bool IsUndoRedoDisabled { get; set; }

        /// <summary>
        /// Replaces an already started transaction with a new postfix id.
        /// </summary>
        /// <param name="transactionId"></param>
        /// <returns></returns>
        bool ReplaceTransactionId(TransactionId transactionId);

        /// <summary>
        /// Used to add task items to the undo buffer, but only if a task is open. The action will
        /// be silently ignored if no task is open at the time. This method is for automatic undos
        /// in the background; it is NOT intended to be called from the View's or ViewModel's Over-
        /// ride methods.
        /// </summary>
        void AddDataTaskElementIfTransactionIsOpen<T>(IDataContractRef dataObject, T oldValue,
            T newValue, System.Enum property);

        /// <summary>
        /// Raised when a transaction has been opened.
        /// </summary>
        event System.EventHandler<System.EventArgs<TransactionId>> TransactionStarted;

        /// <summary>
        /// Raised when a transaction has been closed, with the id of the transaction that ended.
        /// </summary>
        event System.EventHandler<System.EventArgs<TransactionId>> TransactionClosed;
    }
}
