/*
 * Backs the item selection dialog with a dictionary whose keys are the entries the list shows.
 * Assigning MinimumKey or MaximumKey turns on UseMinMaxRange. From then on, each dictionary
 * assigned to SelectableItems is filtered in place, dropping entries whose key parses as an
 * integer outside the bounds. Items exposes the remaining keys as an array and is re-notified
 * whenever the dictionary changes. SelectedItem holds a single pick, which GetSelectedItem reads
 * back typed.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Linq.Expressions;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_ItemSelection)]
    public class ItemSelectionDialogViewModel : DialogViewModelBase
    {
        #region members

        // backing stores for bindable members
        private string description;
        /// <summary>
        /// This is the caller's own dictionary, possibly with entries removed; no copy is made.
        /// </summary>
        private IDictionary items;
        private int maximumKey;
        private int minimumKey;
        private object selectedItem;
        private SelectionMode selectionMode;
        private bool useMinMaxRange;

        #endregion

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description != value)
                {
                    description = value;                    
					OnAutoPropertyChanged(); // convenient way to call PropertyChanged event without passing property name
                }
            }
        }

        public object[] Items
        {
            get
            {
                if (items != null)
                {
                    // Only the keys are copied; the values are not exposed. A null dictionary
                    // gives null.
                    object[] itemArray = new object[items.Count];
                    items.Keys.CopyTo(itemArray, 0);
                    return itemArray;
                }

                return null;
            }
        }

        public int MaximumKey
        {
            get
            {
                return maximumKey;
            }
            set
            {
                maximumKey = value;
                // Setting either bound enables filtering even if the value is unchanged, but the
                // dictionary already stored is not refiltered. With only MaximumKey set,
                // MinimumKey stays 0, so negative keys are removed as well.
                UseMinMaxRange = true;
                OnAutoPropertyChanged(); // convenient way to call PropertyChanged event without passing property name
            }
        }

        public int MinimumKey
        {
            get
            {
                return minimumKey;
            }
            set
            {
                minimumKey = value;
                UseMinMaxRange = true;
                OnAutoPropertyChanged(); // convenient way to call PropertyChanged event without passing property name
            }
        }

        public IDictionary SelectableItems
        {
            get
            {
                return items;
            }
            set
            {
                if (items != value)
                {
                    // Filtering runs before the dictionary is stored, and assigning the same
                    // reference again skips it.
                    items = RemoveInvalidItems(value);
                    OnPropertyChanged(() => Items);
                }
            }
        }

        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    OnAutoPropertyChanged(); // convenient way to call PropertyChanged event without passing property name
                }
            }
        }

        public SelectionMode SelectionMode
        {
            get
            {
                return selectionMode;
            }
            set
            {
                if (selectionMode != value)
                {
                    selectionMode = value;
                    OnAutoPropertyChanged(); // convenient way to call PropertyChanged event without passing property name
                }
            }
        }

        public bool UseMinMaxRange
        {
            get
            {
                return useMinMaxRange;
            }
            set
            {
                useMinMaxRange = value;
                OnAutoPropertyChanged(); // convenient way to call PropertyChanged event without passing property name
            }
        }

        public T GetSelectedItem<T>()
        {
            // Exact type match: an instance of a subclass of T, or a boxed int when T is long,
            // yields default(T).
            if (SelectedItem != null && SelectedItem.GetType() == typeof(T))
            {
                return (T)SelectedItem;
            }
            return default(T);
        }

        protected override bool OnOk()
        {
            return true;
        }

        private IDictionary RemoveInvalidItems(IDictionary itemDictionary)
        {
            // Without bounds set, the dictionary is returned untouched.
            if (UseMinMaxRange)
            {
                // Keys are gathered first because removing from the dictionary while enumerating
                // it is not allowed.
                List<int> keys = new List<int>();
                foreach (DictionaryEntry item in itemDictionary)
                {
                    int key;
                    // Each key is tested by parsing its text, and non-numeric keys are never
                    // removed. Example: with MinimumKey 1 and MaximumKey 5, int keys 0, 3 and 7
                    // mark 0 and 7 for removal and keep 3.
                    if (int.TryParse(item.Key.ToString(), out key))
                    {
                        if (key > MaximumKey || key < MinimumKey)
                        {
                            keys.Add(key);
                        }
                    }
                }

                foreach (int key in keys)
                {
                    // Removal uses the parsed int as the key, so it matches entries whose keys are
                    // ints. An entry keyed by the string "7" is left in place.
                    itemDictionary.Remove(key);
                }
            }

            return itemDictionary;
        }
    }
}
