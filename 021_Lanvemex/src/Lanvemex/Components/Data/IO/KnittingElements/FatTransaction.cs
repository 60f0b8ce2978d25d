/*
 * Keeps an undo/redo history of closed transactions for a client that performs the actual undo and
 * redo. StartTransaction opens a task, and CloseTransaction closes it and adds it to the history
 * if it recorded anything. Undo and Redo move a cursor through the history and pass the client the
 * task to revert or reapply. _currentTransaction holds either the one open task or, after an undo,
 * the next task to redo; null means nothing is open or undone. Init must supply the client before
 * any other call reaches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    public class FatTransaction : IFatTransaction
    {
        /// <summary>
        /// A trace switch looked up in the application's configuration under the name
        /// FatTransactionSwitch.
        /// </summary>
        private static readonly System.Diagnostics.BooleanSwitch fatTransactionSwitch = new System.Diagnostics.BooleanSwitch("FatTransactionSwitch", string.Empty);

        private readonly List<FatTransactionTask> _transactions = new List<FatTransactionTask>();
        private FatTransactionTask _currentTransaction;
        private IFatTransactionClient _actionClient;

        public FatTransaction()
        {
        }

        public void Init(IFatTransactionClient newClient)
        {
            _actionClient = newClient;
        }

        /// <summary>
        /// Returns false while a task is still open. Starting after an undo drops the undone tasks:
        /// with history [A, B, C] and cursor B, both B and C are removed and [A] remains, so they
        /// can no longer be redone.
        /// </summary>
        public bool StartTransaction(string name)
        {
            if (_currentTransaction != null)
            {
                if (_currentTransaction.IsClosed)
                {
                    var firstOldTransactionIndex = _transactions.IndexOf(_currentTransaction);
                    _transactions.RemoveRange(firstOldTransactionIndex, _transactions.Count - firstOldTransactionIndex);
                }
                else
                {
                    return (false);
                }
            }

            // The new task joins the history only when it is closed.
            _currentTransaction = new FatTransactionTask()
            {
                Name = name,
            };
            _actionClient.OnTransactionStarted();

            return (true);
        }

        public IFatTransactionTask Current
        {
            get
            {
                return (_currentTransaction);
            }
        }

        public void CloseTransaction()
        {
            if (_currentTransaction != null)
            {
                // A closed cursor left by undo or redo is kept as it is, so a close with no open
                // task does not lose the redo state.
                if (_currentTransaction.IsClosed)
                {
                    return;
                }

                _currentTransaction.Close();
                // A task with no elements is closed but not recorded.
                if (_currentTransaction.HasTransactionElements)
                {
                    _transactions.Add(_currentTransaction);
                }

                _actionClient.OnTransactionClosed();
            }

            _currentTransaction = null;
        }

        public void Undo()
        {
            // Example with history [A, B, C]: the first undo, with a null cursor, reverts C and
            // sets the cursor to C; the next reverts B, then A, after which CanUndo is false.
            if (CanUndo)
            {
                if (_currentTransaction == null)
                {
                    _currentTransaction = _transactions.Last();
                }
                else
                {
                    var transactionIndex = _transactions.IndexOf(_currentTransaction);
                    if (transactionIndex >= 1)
                    {
                        _currentTransaction = _transactions.ElementAt(transactionIndex - 1);
                    }
                }

                _actionClient.HandleUndoOperation(_currentTransaction);
            }
        }

        public bool CanUndo
        {
            get
            {
                if (_transactions.Count > 0)
                {
                    // Undo is possible when something remains before the cursor and no task is
                    // open.
                    return _currentTransaction != _transactions.First() && (_currentTransaction == null || _currentTransaction.IsClosed);
                }

                return (false);
            }
        }

        /// <summary>
        /// Reapplies the cursor task and moves to the next one, and past the last task the cursor
        /// becomes null. From cursor A in [A, B, C], Redo reapplies A, then B, then C.
        /// </summary>
        public void Redo()
        {
            if (CanRedo)
            {
                _actionClient.HandleRedoOperation(_currentTransaction);

                var transactionIndex = _transactions.IndexOf(_currentTransaction) + 1;
                _currentTransaction = transactionIndex >= _transactions.Count ? null : _transactions.ElementAt(transactionIndex);
            }
        }

        public bool CanRedo
        {
            get
            {
                if (_transactions.Count > 0)
                {
                    if (_currentTransaction != null)
                    {
                        return _currentTransaction.IsClosed;
                    }
                }

                return (false);
            }
        }
    }
}
