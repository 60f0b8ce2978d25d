/*
 * Holds the items recorded for one transaction and controls when they may be added. A task starts
 * opened; Close and Open only toggle IsOpened, while Seal makes it final, after which Add and
 * AddDataTaskElement throw and Open returns false. Add folds repeated changes to the same table
 * row into the entry already stored. Enumeration yields the items in insertion order for the
 * manager's undo and redo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Vision.Framework.Data
{
    /// <summary>
    /// Contains a list of elements, which belong to a specific task.
    /// </summary>
    internal sealed class TransactionTask : ITransactionTask
    {
        /// <summary>
        /// Mixed list of all item kinds in recording order; Undo and Redo filter it by type.
        /// </summary>
        private readonly List<ITaskItemBase> m_taskItems;
        private bool m_sealed;
        /// <summary>
        /// Guards m_taskItems in the adding methods; enumeration does not take it.
        /// </summary>
        private readonly object m_syncObject;

        #region Construction

        public TransactionTask(TransactionId transactionId)
        {
            m_taskItems = new List<ITaskItemBase>();
            m_syncObject = new object();
            TransactionId = transactionId;
            // Starts opened so items can be recorded right after StartTask.
            IsOpened = true;
        }

        #endregion

        #region Public Members
        
        /// <summary>
        /// The internal setter lets ReplaceTransactionId rename an unsealed task.
        /// </summary>
        public TransactionId TransactionId { get; internal set; }
        /// <summary>
        /// Stellt die Aufzeichnung der Transaktion ein und lässt sie unveränderbar.
        /// </summary>
        public void Seal()
        {
            IsOpened = false;
            m_sealed = true;
        }

        public bool IsSealed
        {
            [DebuggerStepThrough]
            get { return m_sealed; }
        }

        public void Close()
        {
            // A sealed task is already closed, so Close changes nothing on it.
            if (!IsSealed)
            {
                IsOpened = false;
            }
        }

        public bool Open()
        {
            if (IsSealed)
            {
                return false;
            }
            IsOpened = true;
            return true;
        }

        public bool IsOpened { [DebuggerStepThrough]
            get; private set; }
        
        /// <summary>
        /// True, wenn Eintrag vorhanden ist
        /// </summary>
        public bool HasTask
        {
            // CloseTransaction checks this to keep empty tasks out of the history.
            [DebuggerStepThrough]get { return m_taskItems.Count > 0; }
        }      

        public ITaskItemDataObject CreateDataObjectElement(ITransactionClient client)
        {
            // Only builds the item; the caller must pass it to Add to record it.
            return new TaskItemDataObject(client);
        }

        public ITaskItemDataSet CreateDataSetElement(ITransactionClient client)
        {
            return new TaskItemDataSet(client);
        }

        public ITaskItemParameterSet CreateParameterSetElement()
        {
            return new TaskItemParameterSet();
        }

        public void AddDataTaskElement<T>(IDataContractRef dataObject, T oldValue, T newValue, Enum property)
        {
            // Checks only the sealed flag, not IsOpened, so a closed but unsealed task still
            // accepts items here.
            if (m_sealed == false)
            {
                lock (m_syncObject)
                {
                    var element = new DataTaskRef<T>(dataObject, oldValue, newValue, property);
                    m_taskItems.Add(element);
                }
            }
            else
            {
                throw new InvalidOperationException("一 Transaction is Sealed!" + "\r\n" + "V 'Transaction' ist versiegelt");
            }
        }

        public void Add(ITaskItemBase element)
        {
            if (m_sealed == false)
            {
                lock (m_syncObject)
                {
                    var dataObject = element as ITaskItemDataObject;

                    // On a merge the new item is dropped, and the stored entry carries its value.
                    if (dataObject != null && TryToMergeTableDataObjects(dataObject))
                    {
                        return;
                    }

                    m_taskItems.Add(element);
                }
            }
            else
            {
                throw new InvalidOperationException("一 Transaction is Sealed!" + "\r\n" + "V 'Transaction' ist versiegelt");
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Only Changed entries on an ITable owner are merged. Parameters[1] on both items must be an
        /// ITableItemBase, or the cast throws.
        /// </summary>
        private bool TryToMergeTableDataObjects([NotNull] ITaskItemDataObject dataObject)
        {
            if (dataObject != null)
            {
                // Only Changed entries whose reference is an ITable take part; any other entry is
                // appended unchanged.
                if (dataObject.Type == TransactionModification.Changed && dataObject.Reference is ITable)
                {
                    // Searches from the newest stored data object for the same table and row key.
                    // For example, two Changed edits of row k in table T leave one entry whose
                    // Parameters[1] is the second edit's value.
                    var alreadyStoreDataObject = m_taskItems.OfType<ITaskItemDataObject>().LastOrDefault(d =>
                    {
                        if (d.Reference != dataObject.Reference)
                        {
                            return false;
                        }
                        var key = ((ITableItemBase)d.Parameters[d.Parameters.Count - 1]).Key;
                        return key.Equals(((ITableItemBase)dataObject.Parameters[1]).Key);
                    });
                    // The match must itself be a Changed entry; if the newest match for that row
                    // has another type, the new item is appended.
                    if (alreadyStoreDataObject != null && alreadyStoreDataObject.Type == TransactionModification.Changed)
                    {
                        // Only Parameters[1] is replaced, so the first entry's other parameters
                        // stay as recorded.
                        alreadyStoreDataObject.Parameters[1] = dataObject.Parameters[1];
                        return true;
                    }
                }
            }

            return false;
        }

        [NotNull]
        public IEnumerator<ITaskItemBase> GetEnumerator()
        {
            // Returns the live list's enumerator, so the list must not change during enumeration;
            // the manager copies the items with ToArray first.
            return m_taskItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_taskItems.GetEnumerator();
        }
        #endregion
    }
}
