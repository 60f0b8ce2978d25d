using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class TransactionTests
    {
        // A client of the transaction manager holding one value; it records its changes as data
        // objects of the current task (before, after) and applies them back on undo and redo.
        private sealed class ValueClient : ITransactionClient
        {
            public int Value;
            public int Updates;

            public void Change(ITransactionManager manager, int value)
            {
                var task = manager.Current.CreateDataObjectElement(this);
                task.Type = TransactionModification.Changed;
                task.Parameters.Add(Value);
                task.Parameters.Add(value);
                manager.Current.Add(task);
                Value = value;
            }

            public void UpdateTransactionClient() { Updates++; }
            public void ResetChanges() { }
            public void HandleUndoOperation(ITaskItemDataBase element) { Value = (int)((ITaskItemDataObject)element).Parameters[0]; }
            public void HandleRedoOperation(ITaskItemDataBase element) { Value = (int)((ITaskItemDataObject)element).Parameters[1]; }
        }

        private static ITransactionManager NewManager()
        {
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            manager.Reset();
            return manager;
        }

        // Changes made inside transaction units are undone and redone through the transaction manager.
        [Fact]
        public void ChangesInTransactionUnitsAreUndoneAndRedone()
        {
            var manager = NewManager();
            var client = new ValueClient();
            using (new TransactionUnit(TransactionId.Table_ItemAdd)) client.Change(manager, 1);
            using (new TransactionUnit(TransactionId.Table_ItemChanged)) client.Change(manager, 2);
            Assert.False(manager.IsTransactionOpened);

            manager.Undo();
            Assert.Equal(1, client.Value);
            Assert.True(manager.CanRedo);
            manager.Redo();
            Assert.Equal(2, client.Value);
            Assert.False(manager.CanRedo);
            manager.Undo(); manager.Undo(); // both steps, the first one after the reset too
            Assert.Equal(0, client.Value);
        }

        // A unit or block opened inside a running transaction joins it: only the outermost closes it,
        // so both changes are one undo step, and the grading views, which rebuild when a transaction
        // closes, hear of it once, with the outer id.
        [Fact]
        public void NestedUnitsAndBlocksJoinTheOpenTransaction()
        {
            var manager = NewManager();
            var client = new ValueClient();
            var events = new List<string>();
            using (new TransactionUnit(TransactionId.Table_ItemAdd)) client.Change(manager, 1);
            EventHandler<EventArgs<TransactionId>> started = (sender, e) => events.Add("started " + e.Argument);
            EventHandler<EventArgs<TransactionId>> closed = (sender, e) => events.Add("closed " + e.Argument);
            manager.TransactionStarted += started;
            manager.TransactionClosed += closed;
            using (new TransactionUnit(TransactionId.Table_ItemChanged))
            {
                client.Change(manager, 2);
                using (new TransactionBlock(TransactionId.Table_ItemAdd))
                using (new TransactionUnit(TransactionId.Table_ItemAdd))
                    client.Change(manager, 3);
                Assert.True(manager.IsTransactionOpened);
            }
            manager.TransactionStarted -= started;
            manager.TransactionClosed -= closed;
            Assert.False(manager.IsTransactionOpened);
            Assert.Equal(new[] { "started Table_ItemChanged", "closed Table_ItemChanged" }, events);

            manager.Undo();
            Assert.Equal(1, client.Value);
        }

        // A new transaction after an undo drops the undone step: it can't be redone any more.
        [Fact]
        public void ANewTransactionAfterUndoDropsTheRedo()
        {
            var manager = NewManager();
            var client = new ValueClient();
            using (new TransactionUnit(TransactionId.Table_ItemAdd)) client.Change(manager, 1);
            using (new TransactionUnit(TransactionId.Table_ItemChanged)) client.Change(manager, 2);
            manager.Undo();
            using (new TransactionUnit(TransactionId.Table_ItemChanged)) client.Change(manager, 5);

            Assert.False(manager.CanRedo);
            manager.Undo();
            Assert.Equal(1, client.Value);
        }

        // Join, mirror on an axis and combine turn undo off between their clicks: no transaction
        // starts then, so they turn it on again before their business call's unit.
        [Fact]
        public void ATransactionStartsOnlyWhileUndoIsOn()
        {
            var manager = NewManager();
            manager.IsUndoRedoDisabled = true;
            var started = manager.StartTransaction(TransactionId.GradingPoint_JoinGradingPoints);
            manager.IsUndoRedoDisabled = false;
            Assert.False(started);
            using (new TransactionUnit(TransactionId.GradingPoint_JoinGradingPoints))
                Assert.True(manager.IsTransactionOpened);
        }

        // The merged transaction marks the manager for the scope's length only.
        [Fact]
        public void AMergedTransactionMergesForItsScopeOnly()
        {
            var manager = (IInternalTransactionManager)NewManager();
            using (new MergedTransaction())
                Assert.True(manager.UseMergedTransaction);
            Assert.False(manager.UseMergedTransaction);
        }
    }
}
