/*
 * Inverts selection against a snapshot of each item's IsSelected flag, taken once when the service
 * is built. Each call works out the opposite of that stored state and applies it through
 * SelectionService's add and remove methods. The snapshot is never refreshed, so repeated calls
 * invert against the original state rather than the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Infrastructure.Selectable;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Selection {
    internal class InversionSelectionService {
        /// <summary>
        /// Holds the selection state from construction time; no method updates it afterwards.
        /// </summary>
        private readonly Dictionary<ISelectable, Boolean> selectedItemCache;
        private readonly SelectionService                 selectionService;

        internal InversionSelectionService (SelectionService selectionService, IEnumerable<ISelectable> currentItems) {
            if (selectionService == null) 
                throw new ArgumentNullException ("SelectionService is null");
            
            if (currentItems == null) 
                throw new ArgumentNullException ("CurrentItems is null");

            // ToDictionary throws ArgumentException if currentItems holds the same item twice.
            selectedItemCache     = currentItems.ToDictionary (c => c, c => c.IsSelected);
            this.selectionService = selectionService;
        }

        public void SelectItem (ISelectable selectableItem) {
            // The indexer throws KeyNotFoundException for an item that was not in currentItems.
            var isSelected       = selectedItemCache[selectableItem];
            var isNewItemUpdated = !isSelected;

            UpdateSelectionService (selectableItem, isNewItemUpdated);
        }

        public void SelectItem (ICollection<ISelectable> selectableItems) {
            foreach (var cachedItem in selectedItemCache) {
                // Listed items get their snapshot state flipped and every other cached item is
                // reset to its snapshot state. Example: cached selected and listed means removed;
                // cached unselected and not listed means a RemoveFromSelection call, which does
                // nothing. Listed items that are not in the cache are ignored.
                var isNewItemUpdated = selectableItems.Contains (cachedItem.Key) ? !cachedItem.Value : cachedItem.Value;

                UpdateSelectionService (cachedItem.Key, isNewItemUpdated);
            }
        }

        private void UpdateSelectionService (ISelectable selectedItem, Boolean isSelected) {
            if (isSelected) {
                selectionService.AddToSelection (selectedItem);
            } else {
                selectionService.RemoveFromSelection (selectedItem);
            }
        }
    }
}
