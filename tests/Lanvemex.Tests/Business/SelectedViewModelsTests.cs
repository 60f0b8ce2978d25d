/*
 * Checks that a selection list raises SelectedItemsChanged only when its selection really changes,
 * with each event's items collected by one handler into a list that the assertions read.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Business.SelectionService;
using Lanvemex.Components.ViewModelFactory;
using Xunit;

namespace Lanvemex.Tests.Business
{
    /// <summary>
    /// A selection list of the selection service: its listeners (the grading views) learn each new
    /// selection from the event.
    /// </summary>
    public class SelectedViewModelsTests
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so every test starts with
        /// an empty report list.
        /// </summary>
        private readonly List<IEnumerable<IRepositoryItem>> reported = new List<IEnumerable<IRepositoryItem>>();

        private void OnSelectedItemsChanged(object sender, EventArgs<IEnumerable<IRepositoryItem>> e)
        {
            reported.Add(e.Argument);
        }

        [Fact]
        public void NewSelectionIsReportedWithItsItems()
        {
            var selection = new SelectedViewModels<IRepositoryItem>(new IRepositoryItem[0]);
            selection.SelectedItemsChanged += OnSelectedItemsChanged;
            var items = new IRepositoryItem[1];

            selection.SelectedItems = items;

            Assert.Same(items, selection.SelectedItems);
            // Assert.Single requires exactly one event and returns its argument, which must be the
            // very array assigned.
            Assert.Same(items, Assert.Single(reported));
        }

        [Fact]
        public void SameSelectionOrEmptyForEmptyIsNotReported()
        {
            var items = new IRepositoryItem[1];
            var selection = new SelectedViewModels<IRepositoryItem>(new IRepositoryItem[0]);
            selection.SelectedItemsChanged += OnSelectedItemsChanged;

            // Empty over empty raises nothing, the first items raise once, the same array again
            // raises nothing, and after unsubscribing the change back to empty goes unheard,
            // leaving exactly one report.
            selection.SelectedItems = new IRepositoryItem[0];
            selection.SelectedItems = items;
            selection.SelectedItems = items;
            selection.SelectedItemsChanged -= OnSelectedItemsChanged;
            selection.SelectedItems = new IRepositoryItem[0];

            Assert.Single(reported);
        }
    }
}
