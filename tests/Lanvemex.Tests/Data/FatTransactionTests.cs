using System.Collections.Generic;
using Lanvemex.Components.Data.IO.KnittingElements;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class FatTransactionTests
    {
        // A client of the allocation table's transactions: it records which task it was handed to
        // undo or redo.
        private sealed class RecordingClient : IFatTransactionClient
        {
            public readonly List<string> Calls = new List<string>();

            public IFatTransaction Transaction { get; set; }
            public bool CanUndo => Transaction.CanUndo;
            public bool CanRedo => Transaction.CanRedo;
            public void OnTransactionStarted() { }
            public void OnTransactionClosed() { }
            public void UpdateTransactionClient() { }
            public void ResetChanges() { }
            public void HandleUndoOperation(IFatTransactionTask task) { Calls.Add("undo " + task.Name); }
            public void HandleRedoOperation(IFatTransactionTask task) { Calls.Add("redo " + task.Name); }
        }

        private static void Record(FatTransaction transaction, string name)
        {
            Assert.True(transaction.StartTransaction(name));
            transaction.Current.Add(transaction.Current.CreateElement());
            transaction.CloseTransaction();
        }

        // Closed tasks are handed back to the client, newest first on undo and oldest first on redo,
        // until nothing is left to undo or redo.
        [Fact]
        public void UndoAndRedoHandTheRecordedTasksToTheClient()
        {
            var transaction = new FatTransaction();
            var client = new RecordingClient { Transaction = transaction };
            transaction.Init(client);
            Record(transaction, "a");
            Record(transaction, "b");

            transaction.Undo();
            transaction.Undo();
            Assert.False(client.CanUndo);
            transaction.Redo();
            transaction.Redo();
            Assert.False(client.CanRedo);

            Assert.Equal(new[] { "undo b", "undo a", "redo a", "redo b" }, client.Calls);
        }

        // Closing after an undo keeps the undone task to redo; a transaction still open can't be undone.
        [Fact]
        public void ClosingAfterAnUndoKeepsTheRedoAndAnOpenTransactionIsNotUndone()
        {
            var transaction = new FatTransaction();
            var client = new RecordingClient { Transaction = transaction };
            transaction.Init(client);
            Record(transaction, "a");
            Record(transaction, "b");

            transaction.Undo();
            transaction.CloseTransaction();
            transaction.Redo();
            Assert.Equal(new[] { "undo b", "redo b" }, client.Calls);

            Assert.True(transaction.StartTransaction("c"));
            Assert.False(client.CanUndo);
        }
    }
}
