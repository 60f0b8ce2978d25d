/*
 * Keeps an observable list of item view models in step with the pattern elements of a data
 * presenter. The constructor subscribes to the presenter's change event and then replays every
 * element the presenter already holds as an Added change, so startup and later changes go through
 * the same handler. AddPatternElement only forwards to the presenter; an item appears here only
 * when the presenter raises Added. List changes go through the Factory UI-thread helpers, and
 * Cleanup unsubscribes, cleans up every item and clears the list.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using System.Windows;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;

    internal class PatternElementContainerViewModel : Repository<IPatternElementItemViewModel>, IPatternElementContainerViewModel
    {
        private readonly IPatternElementsDataPresenter patternElementsDataPresenter;

        public PatternElementContainerViewModel(IPatternElementsDataPresenter patternElementsDataPresenter)
        {
            InternalItems = new AsyncObservableCollection<IPatternElementItemViewModel>();
            this.patternElementsDataPresenter = patternElementsDataPresenter;
            this.patternElementsDataPresenter.PatternElementsCollectionChanged += this.OnPatternElementsCollectionChanged;
            // Each existing element goes through the handler as an Added change with a null
            // sender, so it gets the same null check and item construction as a live addition.
            this.patternElementsDataPresenter.PatternElements.ForEach(itm => { this.OnPatternElementsCollectionChanged(null, new EventArgs<PatternElementsCollectionChangeType, IPatternElementData>(PatternElementsCollectionChangeType.Added, itm)); });
        }
        
        /// <summary>
        /// Creates no item itself; the result is whatever the presenter reports.
        /// </summary>
        public bool AddPatternElement(IPatternElementData patternElementData)
        {
            return this.patternElementsDataPresenter.AddPatternElement(patternElementData);
        }

        public override void Cleanup()
        {
            this.patternElementsDataPresenter.PatternElementsCollectionChanged -= this.OnPatternElementsCollectionChanged;
            // Items are cleaned up before the list is cleared, so each one drops its metadata
            // subscription while it is still reachable here.
            this.InternalItems.ForEach(d => d.Cleanup());
            Factory.ClearSyncToUiThread(this.InternalItems);
        }
        
        protected override void SetBaseInformation()
        {
        }

        /// <summary>
        /// Only Added and Removed are handled; any other change type is ignored.
        /// </summary>
        private void OnPatternElementsCollectionChanged(object sender, EventArgs<PatternElementsCollectionChangeType, IPatternElementData> e)
        {
            switch (e.FirstArgument)
            {
                case PatternElementsCollectionChangeType.Added:
                    // A null element on Added is skipped and produces no item.
                    if (e.SecondArgument != null)
                    {   var collectionElement = new PatternElementItemViewModel(this, e.SecondArgument );
                        Factory.AddSyncToUiThread(this.InternalItems, collectionElement);
                    }
                    break;
                case PatternElementsCollectionChangeType.Removed:
                    // The item is found by reference comparison with its element, so only the
                    // first item wrapping that exact instance is removed.
                    var toRemove = InternalItems.FirstOrDefault(d => d.PatternElement == e.SecondArgument);
                    if(toRemove != null)
                    {
                        Factory.RemoveSyncToUiThread(this.InternalItems, toRemove);
                        // Cleanup runs after the removal is queued and detaches the item from its
                        // element's metadata events.
                        toRemove.Cleanup();
                    }
                    break;
            }
        }
    }
}
