using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Xunit;

namespace Lanvemex.Tests.ViewModels
{
    /// <summary>
    /// The shape line's gore data view model (the view models on RepositoryBase and the control-data
    /// items hold WPF colours, which don't load under Mono). The gore data's own class isn't built
    /// yet, so the data is a recording double.
    /// </summary>
    public class GoreDataRefViewModelTests
    {
        private sealed class GoreData : IGoreDataRef
        {
            public readonly List<bool> WritesInTransaction = new List<bool>();
            private short rowsInGore;

            public event EventHandler<EventArgs<GoreDataRefProperties>> Changed;

            public short NumberOfRowsInGore
            {
                get
                {
                    return rowsInGore;
                }

                set
                {
                    WritesInTransaction.Add(DependencyInjectionFactory.GetInstance<ITransactionManager>().IsTransactionOpened);
                    rowsInGore = value;
                    Changed?.Invoke(this, new EventArgs<GoreDataRefProperties>(GoreDataRefProperties.NumberOfRowsInGore));
                }
            }

            public bool IsBare => false;

            public bool IsBindOff { get; set; }

            public bool IsAlignNumberOfRows { get; set; }

            public short NumberOfRowsAdditional { get; set; }

            public void CopyTo(IGoreDataRef target)
            {
            }

            public XElement Save(IStorageSchema schema, XElement targetNode) => targetNode;

            public bool Load(XElement node) => true;

            public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
            {
            }
        }

        [Fact]
        public void AChangeIsWrittenInATransactionAndTheDataChangeIsShownUntilCleanup()
        {
            var data = new GoreData();
            var viewModel = new GoreDataRefViewModel(data);
            // The view model raises PropertyChanged on a pool task.
            var shown = new BlockingCollection<string>();
            viewModel.PropertyChanged += (sender, e) => shown.Add(e.PropertyName);

            viewModel.NumberOfRowsInGore = 4;

            Assert.Equal(4, data.NumberOfRowsInGore);
            Assert.Equal(new[] { true }, data.WritesInTransaction);
            Assert.True(shown.TryTake(out string name, 5000));
            Assert.Equal("NumberOfRowsInGore", name);

            viewModel.Cleanup();
            data.NumberOfRowsInGore = 5;
            Assert.False(shown.TryTake(out name, 200));
        }

        [Fact]
        public void SettingTheValueItHoldsWritesNothing()
        {
            var data = new GoreData();
            var viewModel = new GoreDataRefViewModel(data) { NumberOfRowsInGore = 2 };

            viewModel.NumberOfRowsInGore = 2;

            Assert.Single(data.WritesInTransaction);
        }
    }
}
