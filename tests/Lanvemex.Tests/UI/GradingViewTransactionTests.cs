using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Xunit;

namespace Lanvemex.Tests.UI
{
    public class GradingViewTransactionTests
    {
        private readonly List<string> events = new List<string>();

        private void OnStarted(object sender, EventArgs<TransactionId> e) => events.Add("started " + e.Argument);

        private void OnClosed(object sender, EventArgs<TransactionId> e) => events.Add("closed " + e.Argument);

        // The grading views subscribe to the manager's transaction events and rebuild once when a
        // transaction closes: a unit with nested units and blocks is reported once, with its own id.
        [Fact]
        public void AnOuterTransactionIsReportedOnceWhenItStartsAndWhenItCloses()
        {
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            manager.Reset();
            manager.TransactionStarted += OnStarted;
            manager.TransactionClosed += OnClosed;
            try
            {
                using (new TransactionUnit(TransactionId.Table_ItemAdd))
                using (new TransactionBlock(TransactionId.Table_ItemChanged))
                using (new TransactionUnit(TransactionId.Table_ItemChanged))
                {
                }
            }
            finally
            {
                manager.TransactionStarted -= OnStarted;
                manager.TransactionClosed -= OnClosed;
            }

            Assert.Equal(new[] { "started Table_ItemAdd", "closed Table_ItemAdd" }, events);
        }
    }
}
