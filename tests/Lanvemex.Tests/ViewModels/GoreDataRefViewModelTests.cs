using System;
using System.Collections.Concurrent;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Xunit;

namespace Lanvemex.Tests.ViewModels
{
    /// <summary>
    /// The shape line's gore data view model over the gore data of a shape line (the view models on RepositoryBase and
    /// the control-data items hold WPF colours, which don't load under Mono). The owner that the gore data marks as
    /// changed is the shape line's table, which doesn't build: here it only counts its marks.
    /// </summary>
    public class GoreDataRefViewModelTests
    {
        private sealed class Owner : IModifyEnqueue
        {
            public int Modified;

            public void SetModified() => Modified++;
        }

        private static IGoreDataRef NewGoreData(IModifyEnqueue owner)
        {
            Type type = typeof(IGoreDataRef).Assembly.GetType("Lanvemex.Vision.Models.DataTasks.PatternData.Tables.GoreDataRef", true);
            return (IGoreDataRef)Activator.CreateInstance(type, owner);
        }

        private static ITransactionManager NewManager()
        {
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            manager.Reset();
            return manager;
        }

        [Fact]
        public void AChangeIsShownMarksTheOwnerAndIsUndoneAndRedone()
        {
            var manager = NewManager();
            var owner = new Owner();
            // a first step: the manager undoes nothing while it holds one
            var viewModel = new GoreDataRefViewModel(NewGoreData(owner)) { IsBindOff = true };
            // The view model raises PropertyChanged on a pool task.
            var shown = new BlockingCollection<string>();
            viewModel.PropertyChanged += (sender, e) => shown.Add(e.PropertyName);

            viewModel.NumberOfRowsInGore = 4;

            Assert.Equal(2, owner.Modified);
            string name;
            while (shown.TryTake(out name, 5000) && name != "NumberOfRowsInGore")
            {
            }

            Assert.Equal("NumberOfRowsInGore", name);
            manager.Undo();
            Assert.Equal(0, viewModel.NumberOfRowsInGore);
            manager.Redo();
            Assert.Equal(4, viewModel.NumberOfRowsInGore);

            viewModel.Cleanup();
            while (shown.TryTake(out name, 200))
            {
            }

            viewModel.GoreData.NumberOfRowsInGore = 5;
            Assert.False(shown.TryTake(out name, 200));
        }

        [Fact]
        public void SettingTheValueItHoldsAddsNoUndoStep()
        {
            var manager = NewManager();
            var owner = new Owner();
            var viewModel = new GoreDataRefViewModel(NewGoreData(owner)) { IsBindOff = true };
            manager.Reset();

            viewModel.IsBindOff = true;

            Assert.Equal(1, owner.Modified);
            Assert.False(manager.CanUndo);
        }
    }
}
