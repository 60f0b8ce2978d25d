/*
 * Keeps a linear undo/redo history of TransactionTask entries and sets the order in which their
 * items are applied when stepping through it. A caller starts a transaction with StartTransaction,
 * creates its task with StartTask, records items into Current while the task is open, and ends
 * with CloseTransaction. CloseTransaction appends a non-empty task to m_taskHistory and seals it.
 * Undo and Redo move m_currentTransaction along that list and hand each item back to its client or
 * data object, then refresh every affected client once. m_currentTransaction also acts as the
 * cursor: null means nothing is undone, otherwise it is the entry last reverted, which Redo
 * replays next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Lanvemex.Components;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.System;
using Vision.Framework.Data;

#pragma warning disable 67

namespace Lanvemex.Components.Data
{
    internal sealed class TransactionManager : ITransactionManager, IInternalTransactionManager
    {
        /// <summary>
        /// The id of the changes to yarns, background images and single shapes, which share one kind
        /// of undo step.
        /// </summary>
        internal const TransactionId TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape = TransactionId.ChangeYarnOrBackgroundImageOrSingleShape;

        /// <summary>
        /// The id of a shape line attribute change and the curve calculation that follows it, one undo
        /// step (the curve parameters record the same write and calculation as a ContainerStart).
        /// </summary>
        internal const TransactionId CalculateTransactionId = TransactionId.ContainerStart;

        /// <summary>
        /// Holds the task being recorded while a transaction is open; between transactions it is
        /// the undo cursor.
        /// </summary>
        private TransactionTask m_currentTransaction;
        private readonly WeakEvent m_transactionStarted = new WeakEvent();
        private readonly WeakEvent m_transactionClosed = new WeakEvent();
        private TransactionId m_currentTransactionId;
        private bool m_isTransactionOpen;
        private readonly static BooleanSwitch s_transactionSwitch = new BooleanSwitch("134958", string.Empty);
        /// <summary>
        /// True only while Undo or Redo is applying items, which makes CanUndo and CanRedo false so
        /// a handler cannot start a nested undo or redo.
        /// </summary>
        private bool m_isUndoRedoState;
        /// <summary>
        /// When set, StartTransaction refuses, CloseTransaction returns without touching state, and
        /// AddDataTaskElementIfTransactionIsOpen records nothing.
        /// </summary>
        private bool m_isUndoRedoDisabled;
        private bool m_useMergedTransaction;

        /// <summary>
        /// Chronologically sorted list with all done transactions. Actual undone transactions will be saved after them.
        /// </summary>
        #region m_taskHistory

        /// <summary>
        /// Changable history with tasks.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Acts like UndoRedoManager.
        /// </para>
        /// </remarks>
        private List<TransactionTask> m_taskHistory = new List<TransactionTask>();

        #endregion


        #region Public Members

        /// <summary>
        /// Gets the transaction manager linked to <see cref="ITransactionManager"/>, or null if none is linked.
        /// </summary>
        public static ITransactionManager Instance
        {
            get { return DependencyInjectionFactory.GetInstance<ITransactionManager>(); }
        }

        [UsedImplicitly]
        public bool StartTransaction([NotNull] TransactionId transactionId)
        {
            // Only one transaction at a time: a second start while one is open returns false
            // instead of nesting.
            if (IsUndoRedoDisabled || IsTransactionOpened)
            {
                return false;
            }

            if (m_currentTransaction != null)
            {
                if (m_currentTransaction.IsSealed)
                {
                    // Removing all not active transactions if the new undo-able transaction is starting.
                    // Soll neue Transaktion gestartet werden wird der Redobuffer geleert.

                    var currentTransactionIndex = m_taskHistory.IndexOf(m_currentTransaction);
                    // The cursor's index starts the undone range. For example, after history
                    // [A,B,C] has had C and B undone, the cursor is at B (index 1), so two entries
                    // are removed and [A] stays.
                    m_taskHistory.RemoveRange(currentTransactionIndex, m_taskHistory.Count - currentTransactionIndex);
                    m_currentTransaction = null;
                }
                else
                {
                    // An unsealed task still belongs to unfinished recording, so the start is
                    // refused.
                    return false;
                }
            }

            m_currentTransactionId = transactionId;
            // An Transaktion hängen
            IsTransactionOpened = true;
            // Listeners are told before any task exists; StartTask must follow before items can be
            // recorded.
            m_transactionStarted.FireEvent(this, new EventArgs<TransactionId>(m_currentTransactionId));
            return true;
            
        }

        public void CloseTransaction()
        {
            // While disabled, nothing is closed: the open flag and the task stay as they are, and
            // TransactionClosed is not raised.
            if (IsUndoRedoDisabled)
            {
                return;
            }

            // Neuen Taskeintrag an letzter Position dokumentieren
            if (m_currentTransaction != null)
            {
                var currentTransaction = m_currentTransaction;
                lock (currentTransaction)
                {
                    // Nur Transaktionen abschließen,die bearbeitet wurden.
                    if (m_currentTransaction.HasTask)
                    {
                        // The entry is appended at the end, and StartTransaction has already cut
                        // off any undone entries, so it follows the last entry that is still done.
                        m_taskHistory.Add(currentTransaction);

                        var dataSetElements = m_currentTransaction.OfType<ITaskItemDataBase>().ToArray();
                        if (dataSetElements.Any())
                        {
                            // The HashSet makes each client refresh once, even when it owns
                            // several items.
                            foreach (var client in new HashSet<ITransactionClient>(dataSetElements.Select(a => a.Client)))
                            {
                                client.UpdateTransactionClient();
                            }
                        }
                    }
                    // Seal after Close marks the entry final: later Add calls throw, and the
                    // sealed flag is what CanRedo and StartTransaction test on the cursor.
                    currentTransaction.Close();
                    currentTransaction.Seal();
                }
            }

            // Kept so TransactionClosed reports the id that was open after the field is reset.
            var closedTransactionId = m_currentTransactionId;

            // Clearing the cursor makes the freshly closed entry the last one, so the next Undo
            // starts from it.
            m_currentTransaction = null;
            m_currentTransactionId = default(TransactionId);
            IsTransactionOpened = false;
            m_transactionClosed.FireEvent(this, new EventArgs<TransactionId>(closedTransactionId));
        }

        public void StartTask()
        {
            // StartTransaction must come first, and a transaction gets at most one task; otherwise
            // this throws.
            if (m_currentTransaction != null || !IsTransactionOpened)
            {
                throw new InvalidOperationException("一 InputTransactionTaskManager.Open shall not be called if a Transaction has not been Initiated or if m_currentTransaction is not null" + "\r\n" + "V 'InputTransactionTaskManager.Open' darf nur aufgerufen werden, wenn es nicht gestartet wurde oder wenn 'm_currentTransaction' nicht gleich null ist");
            }
            // The task takes the transaction's id and starts opened, so items can be recorded at
            // once.
            m_currentTransaction = new TransactionTask(m_currentTransactionId);
        }

        public void CloseTask()
        {
            if (m_currentTransaction != null)
            {
                // Only pauses recording: the task stays unsealed so OpenTask can resume it, and
                // only CloseTransaction seals it.
                m_currentTransaction.Close();
            }
        }

        public bool OpenTask()
        {
            // Returns false when there is no task or it is sealed, as when Current is an undo
            // cursor after Undo.
            return m_currentTransaction != null && m_currentTransaction.Open();
        }

        [CanBeNull]
        public ITransactionTask Current
        {
            get { return m_currentTransaction; } 
        }

        /// <summary>
        /// True, as long as any Transaction has been started
        /// </summary>
        public bool IsTransactionOpened
        {
            get { return m_isTransactionOpen; }
            private set { m_isTransactionOpen = value; }
        }

        public bool CanUndo
        {
            get
            {
                if (m_taskHistory.Count <= 1)
                {
                    return false;
                }
                // Undo needs at least two history entries, and is refused once the current entry
                // is the first one, which Undo has then reverted, so with two or more entries every
                // step back to the first can be undone.
                return m_currentTransaction != m_taskHistory.First() && IsUndoRedoState == false;
            }
        }

        public bool CanRedo
        {
            get
            {
                // Redo needs a sealed cursor, which exists only after an Undo or after a Redo that
                // still has later entries. After CloseTransaction the cursor is null and nothing
                // can be redone.
                return (m_taskHistory.Count > 1 && m_currentTransaction != null && m_currentTransaction.IsSealed) && IsUndoRedoState == false;
            }
        }

        /// <inheritdoc />
        public bool UseMergedTransaction
        {
            [DebuggerStepThrough]
            get
            {
                return m_useMergedTransaction;
            }

            [DebuggerStepThrough]
            set
            {
                m_useMergedTransaction = value;
            }
        }

        /// <summary>
        /// Every closed transaction with tasks is committed to the history.
        /// </summary>
        public TransactionMode Mode
        {
            get { return TransactionMode.Commit; }
        }

        public void Undo()
        {
            if (CanUndo)
            {
                IsUndoRedoState = true;
                // With nothing undone yet, the last entry is reverted; otherwise the cursor steps
                // back one. For example, with [A,B,C] and the cursor at C, B is reverted next.
                if (m_currentTransaction == null)
                {
                    m_currentTransaction = m_taskHistory.Last();
                }
                else
                {
                    var currentTransactionIndex = m_taskHistory.IndexOf(m_currentTransaction);
                    // CanUndo has already refused a cursor at index 0.
                    if (currentTransactionIndex > 0)
                    {
                        m_currentTransaction = m_taskHistory[currentTransactionIndex - 1];
                    }
                }

                // Undo raises the same start and close events as a normal transaction, carrying
                // the reverted entry's id.
                m_transactionStarted.FireEvent(this, new EventArgs<TransactionId>(m_currentTransaction.TransactionId));

                // Click-Abfolge (Wird während des Undo in Vorkommenden PatternDaten aktualisiert
                var affectedClients = new HashSet<ITransactionClient>();

                var dataObjects = m_currentTransaction.OfType<ITaskItemDataBase>().ToArray();
                if (dataObjects.Any())
                {
                    // Reverse order takes back the newest item first. All ITaskItemDataBase items
                    // are handled before any IDataTaskRef item, however they were interleaved when
                    // recorded.
                    foreach (var dataObject in dataObjects.Reverse())
                    {
                        if (!affectedClients.Contains(dataObject.Client))
                        {
                            // Each client is collected once, and its UpdateTransactionClient is
                            // called only after all items and data refs are applied.
                            affectedClients.Add(dataObject.Client);
                        }
                        dataObject.Client.HandleUndoOperation(dataObject);
                    }
                }

                var dataTaskItems = m_currentTransaction.OfType<IDataTaskRef>().ToArray();
                if (dataTaskItems.Any())
                {
                    foreach (var dataTaskItem in dataTaskItems.Reverse())
                    {
                        // Each data reference reverts its own write through its Object with
                        // ProcessType.Undo.
                        dataTaskItem.Object.Process(dataTaskItem, ProcessType.Undo);
                    }
                }

                // Clients refresh only after every item of the entry has been reverted.
                foreach (var affectedClient in affectedClients)
                {
                    affectedClient.UpdateTransactionClient();
                }

                // Cleared before the event, so listeners already see the new CanUndo and CanRedo
                // values.
                IsUndoRedoState = false;
                m_transactionClosed.FireEvent(this, new EventArgs<TransactionId>(m_currentTransaction.TransactionId));
            }
        }

        public void Redo()
        {
            if (CanRedo)
            {
                IsUndoRedoState = true;
                // The id is read before the cursor moves, so both events name the replayed entry.
                var transactionId = m_currentTransaction.TransactionId;
                m_transactionStarted.FireEvent(this, new EventArgs<TransactionId>(transactionId));

                // Click-Abfolge (Wird während des Undo in Vorkommenden PatternDaten aktualisiert
                var affectedClients = new HashSet<ITransactionClient>();

                // Redo replays items in recorded order, again handling all ITaskItemDataBase items
                // before the IDataTaskRef items.
                foreach (var dataObject in m_currentTransaction.OfType<ITaskItemDataBase>().ToArray())
                {
                    if (!affectedClients.Contains(dataObject.Client))
                    {
                        affectedClients.Add(dataObject.Client);
                    }
                    dataObject.Client.HandleRedoOperation(dataObject);
                }

                foreach (var dataObjectRef in m_currentTransaction.OfType<IDataTaskRef>().ToArray())
                {
                    dataObjectRef.Object.Process(dataObjectRef, ProcessType.Redo);
                }

                foreach (var affectedClient in affectedClients)
                {
                    affectedClient.UpdateTransactionClient();
                }

                // The cursor advances to the next undone entry, or to null after the last one. For
                // example, in [A,B,C] replaying C leaves it null and CanRedo false.
                var index = m_taskHistory.IndexOf(m_currentTransaction) + 1;
                m_currentTransaction = index < m_taskHistory.Count ? m_taskHistory[index] : null;
                IsUndoRedoState = false;

                m_transactionClosed.FireEvent(this, new EventArgs<TransactionId>(transactionId));
            }
        }

        public void Reset()
        {
            // Drops the whole history and any open transaction without raising events;
            // IsUndoRedoState and IsUndoRedoDisabled keep their values.
            m_taskHistory = new List<TransactionTask>();
            m_currentTransaction = null;
            m_currentTransactionId = default(TransactionId);
            IsTransactionOpened = false;
        }

        public bool ReplaceTransactionId(TransactionId transactionId)
        {
            // Only the unsealed task of an open transaction can be renamed; a recorded history
            // entry keeps its id.
            if (IsTransactionOpened && m_currentTransaction != null && m_currentTransaction.IsSealed == false)
            {
                m_currentTransaction.TransactionId = transactionId;
                return true;
            }
            return false;
        }

        public void AddDataTaskElementIfTransactionIsOpen<T>(IDataContractRef dataObject, T oldValue, T newValue, Enum property)
        {
            // Records only while a task exists and is opened; otherwise the change is dropped
            // silently, so a write between CloseTask and OpenTask leaves no undo entry.
            if (IsUndoRedoDisabled == false)
            {
                if (m_currentTransaction != null)
                {
                    if (m_currentTransaction.IsOpened)
                    {
                        m_currentTransaction.AddDataTaskElement(dataObject, oldValue, newValue, property);
                    }
                }
            }
        }
        #endregion


        #region Events

        /// <summary>
        /// Event is raised when a transaction has been Opened on the TransactionStore.
        /// </summary>
        public event EventHandler<EventArgs<TransactionId>> TransactionStarted
        {
            add { m_transactionStarted.Add(value); }
            remove { m_transactionStarted.Remove(value); }
        }

        /// <summary>
        /// Event is raised when a transaction has been closed on the TransactionStore.
        /// </summary>
        public event EventHandler<EventArgs<TransactionId>> TransactionClosed
        {
            add { m_transactionClosed.Add(value); }
            remove { m_transactionClosed.Remove(value); }
        }

        #endregion

        public bool IsUndoRedoState
        {
            [DebuggerStepThrough]
            get
            {
                return m_isUndoRedoState;
            }
            [DebuggerStepThrough]
            set
            {
                m_isUndoRedoState = value;
            }
        }

        public bool IsUndoRedoDisabled
        {
            [DebuggerStepThrough]
            get
            {
                return m_isUndoRedoDisabled;
            }

            [DebuggerStepThrough]
            set
            {
                m_isUndoRedoDisabled = value;
            }
        }
    }
}
