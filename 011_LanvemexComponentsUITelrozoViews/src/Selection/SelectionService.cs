/*
 * Keeps a list of selected items and keeps each item's IsSelected flag in step with membership,
 * raising SelectionChanged after changes. The single-item add and remove skip null and no-op
 * requests, so they raise the event only when the list changes. The collection overloads raise it
 * once per call, even if nothing changed. SelectItem and SelectItems replace the selection by
 * clearing first, so listeners can get two events for one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Selection {
    public class SelectionService {
        internal SelectionService () {
            SelectedItems = new List<ISelectable> ();
        }

        /// <summary>
        /// Duplicates are kept out only by the Contains checks in the add paths.
        /// </summary>
        internal ICollection<ISelectable> SelectedItems { get; }

        public event EventHandler SelectionChanged;

        internal virtual void AddToSelection (ISelectable selectedItem) {
            if (selectedItem == null)
                return;

            if (SelectedItems.Contains (selectedItem))
                return;

            selectedItem.IsSelected = true;
            SelectedItems.Add (selectedItem);

            OnSelectionChanged ();
        }

        /// <summary>
        /// IsSelected is set even on items already in the list, and the event fires once even when
        /// every item was already selected.
        /// </summary>
        internal virtual void AddToSelection (IReadOnlyCollection<ISelectable> selectedItem) {
            if (selectedItem == null || !selectedItem.Any ())
                return;

            selectedItem.ForEach (item => {
                                      item.IsSelected = true;

                                      if (!SelectedItems.Contains (item))
                                          SelectedItems.Add (item);
                                  });

            OnSelectionChanged ();
        }

        /// <summary>
        /// An empty selection returns early so no event is raised.
        /// </summary>
        internal virtual void ClearSelection () {
            if (!SelectedItems.Any ())
                return;

            foreach (ISelectable item in SelectedItems) {
                item.IsSelected = false;
            }

            SelectedItems.Clear ();
            OnSelectionChanged ();
        }

        internal virtual void RemoveFromSelection (ISelectable selectableItem) {
            if (selectableItem == null)
                return;

            if (!SelectedItems.Contains (selectableItem))
                return;

            selectableItem.IsSelected = false;
            SelectedItems.Remove (selectableItem);

            OnSelectionChanged ();
        }

        /// <summary>
        /// Items that are not in the list still get IsSelected set to false, and the event fires
        /// regardless.
        /// </summary>
        internal virtual void RemoveFromSelection (IReadOnlyCollection<ISelectable> selectableItems) {
            if (selectableItems == null || !selectableItems.Any ())
                return;

            selectableItems.ForEach (item => {
                                         item.IsSelected = false;
                                         SelectedItems.Remove (item);
                                     });

            OnSelectionChanged ();
        }

        /// <summary>
        /// The early return avoids a clear-then-add that would raise two events for no change. A
        /// null item just clears the selection, because AddToSelection ignores null.
        /// </summary>
        internal virtual void SelectItem (ISelectable selectableItem) {
            if (SelectedItems.Count == 1 && SelectedItems.Contains (selectableItem))
                return;

            ClearSelection ();
            AddToSelection (selectableItem);
        }

        /// <summary>
        /// A non-empty selection raises one event on clearing and another on adding.
        /// </summary>
        internal void SelectItems (IReadOnlyCollection<ISelectable> selectableItems) {
            ClearSelection ();
            AddToSelection (selectableItems);
        }

        internal void OnSelectionChanged () {
            SelectionChanged?.Invoke (this, EventArgs.Empty);
        }
    }
}
