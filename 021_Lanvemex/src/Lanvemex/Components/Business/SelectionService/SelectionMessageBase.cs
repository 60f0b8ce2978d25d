/*
 * Carries a selection change through the event aggregator as the sender, the selected items and a
 * flag for additional selection. All three are fixed at construction and exposed to receivers as
 * read-only properties.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business.SelectionService
{
    public abstract class SelectionMessageBase<T> : IEventAggregatorMessage
    {
        protected SelectionMessageBase(object sender, [NotNull]IEnumerable<T> selectedItems, bool hasAdditionalSelection)
        {
            this.Sender = sender;
            // A null item list is refused by throwing, so SelectedItems is never null once built;
            // the sender itself may still be null.
            if (selectedItems == null)
            {
                throw new System.Collections.Generic.KeyNotFoundException();
            }
            this.SelectedItems = selectedItems;
            this.HasAdditionalSelection = hasAdditionalSelection;
        }

        #region IEventAggregatorMessage

        public object Sender { get; private set; }

        #endregion

        [NotNull]
        public IEnumerable<T> SelectedItems { get; private set; }

        public bool HasAdditionalSelection { get; private set; }
    }
}
