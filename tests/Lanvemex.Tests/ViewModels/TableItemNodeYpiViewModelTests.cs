/*
 * Drives TableItemNodeYpiViewModel with a hand-written yPi node whose EngagingWidthLeft setter
 * records whether a transaction is open and raises NodeChanged. The view model shows the width as
 * a double and stores it on the node as a short in hundredths, and a null width reaches the node
 * as null. Node changes reach PropertyChanged on a pool task until Cleanup detaches the view
 * model. The test gathers notifications in a blocking collection and uses timeouts to tell
 * arriving ones from absent ones.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Xunit;

namespace Lanvemex.Tests.ViewModels
{
    /// <summary>
    /// A row of a parameter table: the yPi table's node of one region (the table and item view
    /// models sit on RepositoryBase, whose WPF colour doesn't load under Mono). The node's own class
    /// isn't built yet, so the node is a recording double.
    /// </summary>
    public class TableItemNodeYpiViewModelTests
    {
        private sealed class YpiNode : ITableItemRefNodeYpi
        {
            public readonly List<bool> WritesInTransaction = new List<bool>();
            private short? engagingWidthLeft;

            public event EventHandler<EventArgs<TableItemRefNodeYpiProperties>> NodeChanged;

            public short? EngagingWidthLeft
            {
                get
                {
                    return engagingWidthLeft;
                }

                set
                {
                    // Transaction state is recorded before the value is stored, one entry per
                    // write.
                    WritesInTransaction.Add(DependencyInjectionFactory.GetInstance<ITransactionManager>().IsTransactionOpened);
                    engagingWidthLeft = value;
                    NodeChanged?.Invoke(this, new EventArgs<TableItemRefNodeYpiProperties>(TableItemRefNodeYpiProperties.EngagingWidthLeft));
                }
            }

            public short? EngagingWidthRight { get; set; }

            public sbyte? HeightOffsetToLeft { get; set; }

            public sbyte? HeightOffsetToRight { get; set; }

            public string Description { get; set; } = string.Empty;

            public Key16 RegionKey => Key16.Empty;

            public IDesignRegionData FindDesignRegionData() => null;

            public void CopyTo(ITableItemRefNodeYpi target)
            {
            }

            public XElement Save(IStorageSchema schema, XElement targetNode) => targetNode;

            public bool Load(XElement node) => true;

            public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
            {
            }
        }

        [Fact]
        public void AWidthIsWrittenInHundredthsInATransactionAndTheNodeChangeIsShownUntilCleanup()
        {
            var node = new YpiNode();
            var viewModel = new TableItemNodeYpiViewModel(null, node);
            // The view model raises PropertyChanged on a pool task.
            var shown = new BlockingCollection<string>();
            viewModel.PropertyChanged += (sender, e) => shown.Add(e.PropertyName);

            // 1.256 × 100 = 125.6, stored on the node as 126; reading back divides by 100 and
            // gives 1.26.
            viewModel.EngagingWidthLeft = 1.256;

            Assert.Equal((short)126, node.EngagingWidthLeft);
            // A single true: the view model's write was made inside a transaction, and no other
            // write reached the node.
            Assert.Equal(new[] { true }, node.WritesInTransaction);
            Assert.Equal(1.26, viewModel.EngagingWidthLeft);
            Assert.True(shown.TryTake(out string name, 5000));
            Assert.Equal("EngagingWidthLeft", name);

            viewModel.Cleanup();
            // Writing the node directly still raises NodeChanged, but with the view model detached
            // no PropertyChanged may appear within 200 ms.
            node.EngagingWidthLeft = 5;
            Assert.False(shown.TryTake(out name, 200));
        }

        [Fact]
        public void AnEmptyWidthIsWrittenAsNoValue()
        {
            var node = new YpiNode();
            // The initializer writes 1, stored as 100 on the node, so the null below replaces a
            // real value.
            var viewModel = new TableItemNodeYpiViewModel(null, node) { EngagingWidthLeft = 1 };

            viewModel.EngagingWidthLeft = null;

            Assert.Null(node.EngagingWidthLeft);
            Assert.Null(viewModel.EngagingWidthLeft);
        }
    }
}
