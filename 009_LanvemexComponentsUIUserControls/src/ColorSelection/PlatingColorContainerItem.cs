/*
 * Wraps one plating colour as a main element plus four read-only slot elements. Each slot is
 * filled by looking up, in the colour view model, the plating item's YC colour for that slot
 * index. The constructor subscribes to the plating item's change notifications, and each change
 * rebuilds all four slots, refreshes the main element and re-raises every property, so Cleanup is
 * needed to unsubscribe. GetSlotItem and SetSlotItem number the slots 1 to 4, while the indexer
 * numbers them 0 to 3 and adds one. Sorting delegates to the plating item's own comparison when it
 * is comparable.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public class PlatingColorContainerItem : BindingBase, ICleanup, IComparable<PlatingColorContainerItem>, IComparable
    {
        /// <summary>
        /// Source of colour items, searched by key when the slots are built.
        /// </summary>
        private readonly IColorViewModel colorViewModel;

        /// <summary>
        /// Null when the container was built without a plating item; the slots are then empty
        /// elements and ToolTip is empty.
        /// </summary>
        private readonly IPlatingColorItemViewModel mainItem;

        /// <summary>
        /// Handed to each slot element so it can resolve its YPI indicator; slots built without a
        /// plating item get null instead.
        /// </summary>
        private readonly ITableYpiViewModel ypiViewModel;

        private PlatingColorElementItem mainColorItem;

        private PlatingColorElementItem slotA;

        private PlatingColorElementItem slotB;

        private PlatingColorElementItem slotC;

        private PlatingColorElementItem slotD;

        public PlatingColorContainerItem(PlatingColorElementItem mainColorElementItem, IPlatingColorItemViewModel platingColorItemViewModel, IColorViewModel colorViewModel, ITableYpiViewModel ypiViewModel)
        {
            this.colorViewModel = colorViewModel;
            this.ypiViewModel = ypiViewModel;
            MainColorItem = mainColorElementItem;
            // The main element is not offered as a placeholder, unlike slot elements, which keep
            // the constructor default of true.
            MainColorItem.IsPossiblePlaceHolder = false;

            if (platingColorItemViewModel != null)
            {
                mainItem = platingColorItemViewModel;
                mainItem.PropertyChanged += OnPlaitingItemPropertyChanged;
            }

            // Must run after colorViewModel, ypiViewModel and mainItem are assigned, because
            // building the slots reads all three.
            BuildSlots();
        }

        /// <summary>
        /// Zero-based view of the slots: index 0 is SlotA and index 3 is SlotD; other indices read
        /// null and their writes are ignored.
        /// </summary>
        public PlatingColorElementItem this[int i]
        {
            get
            {
                return GetSlotItem(i + 1);
            }

            set
            {
                SetSlotItem(value, i + 1);
            }
        }

        public PlatingColorElementItem MainColorItem
        {
            get
            {
                return mainColorItem;
            }

            set
            {
                if (MainColorItem != value)
                {
                    mainColorItem = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        [CanBeNull]
        public IPlatingColorItemViewModel MainItem
        {
            get
            {
                return mainItem;
            }
        }

        public PlatingColorElementItem SlotA
        {
            get
            {
                return slotA;
            }

            set
            {
                if (SlotA != value)
                {
                    slotA = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public PlatingColorElementItem SlotB
        {
            get
            {
                return slotB;
            }

            set
            {
                if (SlotB != value)
                {
                    slotB = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public PlatingColorElementItem SlotC
        {
            get
            {
                return slotC;
            }

            set
            {
                if (SlotC != value)
                {
                    slotC = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public PlatingColorElementItem SlotD
        {
            get
            {
                return slotD;
            }

            set
            {
                if (SlotD != value)
                {
                    slotD = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public string ToolTip
        {
            get
            {
                // Builds the plating colour name, adds the key and a used flag only for users with
                // the key-display right, then adds one numbered line per slot.
                if (MainItem != null)
                {
                    var result = MainItem.Key.GetPlatingColorName();

                    if (AccessSecurity.IsRightGranted(SecurityRights.ShowParameterTableKeys))
                    {
                        result = result + " - #" + MainItem.Key.Key;
                        if (MainItem.IsUsed)
                        {
                            result += " - IsUsed";
                        }
                    }

                    // Slot numbers 1 to 4 give lines such as "1. " followed by SlotA's tooltip;
                    // this relies on BuildSlots having filled every slot.
                    for (var i = 1; i < 5; i++)
                    {
                        var slotItem = GetSlotItem(i);
                        result += Environment.NewLine + i + ". " + slotItem.ToolTip;
                    }

                    return result;
                }

                return string.Empty;
            }
        }
        
        public void Cleanup()
        {
            // The plating item is unsubscribed and the main element cleaned up only when a plating
            // item exists; the four slot elements are cleaned up in every case.
            if (MainItem != null)
            {
                MainItem.PropertyChanged -= OnPlaitingItemPropertyChanged;
                MainColorItem.Cleanup();
            }

            for (var i = 0; i < 4; i++)
            {
                this[i].Cleanup();
            }
        }

        public int CompareTo(object obj)
        {
            // Null, or any object that is not a container, compares as equal (0).
            var item = obj as PlatingColorContainerItem;
            return item != null ? CompareTo(item) : 0;
        }

        public int CompareTo(PlatingColorContainerItem other)
        {
            // Returns 0 when the plating item is null or not IComparable, so such containers sort
            // as equal to any other.
            var item = (MainItem as IComparable);
            return item != null ? item.CompareTo(other.MainItem) : 0;
        }

        /// <summary>
        /// Slot numbers outside 1 to 4 return null.
        /// </summary>
        public PlatingColorElementItem GetSlotItem(int slotNumber)
        {
            PlatingColorElementItem elementItem = null;
            switch (slotNumber)
            {
                case 1:
                    elementItem = SlotA;
                    break;
                    
                case 2:
                    elementItem = SlotB;
                    break;
                    
                case 3:
                    elementItem = SlotC;
                    break;
                    
                case 4:
                    elementItem = SlotD;
                    break;
            }

            return elementItem;
        }

        /// <summary>
        /// Slot numbers outside 1 to 4 are ignored; each slot setter raises a change notification
        /// only when the element actually changes.
        /// </summary>
        public void SetSlotItem(PlatingColorElementItem newColorElement, int slotNumber)
        {
            switch (slotNumber)
            {
                case 1:
                    SlotA = newColorElement;
                    break;
                    
                case 2:
                    SlotB = newColorElement;
                    break;
                    
                case 3:
                    SlotC = newColorElement;
                    break;
                    
                case 4:
                    SlotD = newColorElement;
                    break;
            }
        }
        /// <summary>
        /// A colour is assignable only when a plating item exists, the colour is not already one of
        /// its YC colours, and it is neither a holodisc nor a chameleon colour.
        /// </summary>
        internal bool CanAssign(ITableItemColor tableItemColor)
        {
            if (MainItem != null)
            {
                var result = !MainItem.GetYcColors.Contains(tableItemColor.Key);
                if (result)
                {
                    result = tableItemColor.Key.GetTableColorType() != TableColorTypes.HolodiscColor &&
                             tableItemColor.Key.GetTableColorType() != TableColorTypes.Chameleon;
                }
                return result;
            }

            return false;
        }

        /// <summary>
        /// Returns the one-based slot that holds the key, checking SlotA first, or 0 when no slot
        /// matches; for example, a key found in SlotC gives 3.
        /// </summary>
        internal int GetSlot(Key16 key)
        {
            for (var i = 0; i < 4; i++)
            {
                if (this[i].Key.Equals(key))
                {
                    return i + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Replaces every slot and cleans up the previous element first. With a plating item, slot
        /// i gets the colour item whose key equals that item's YC colour at i, or null when none
        /// matches. Without a plating item, it gets an element with no sources. All slot elements
        /// are read-only.
        /// </summary>
        private void BuildSlots()
        {
            for (var i = 0; i < 4; i++)
            {
                if (this[i] != null)
                {
                    this[i].Cleanup();
                }

                if (MainItem != null)
                {
                    var element = colorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(MainItem.GetYcColor(i)));
                    this[i] = new PlatingColorElementItem(element, ypiViewModel, MainItem, i) { IsReadOnly = true };
                }
                else
                {
                    this[i] = new PlatingColorElementItem(null, null, null, i) { IsReadOnly = true };
                }
            }
        }

        /// <summary>
        /// Any property change on the plating item, whatever its name, refreshes the main element,
        /// rebuilds all slots and signals that every property, including ToolTip, may have changed.
        /// </summary>
        private void OnPlaitingItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MainColorItem.OnPlaitingItemChanged();
            BuildSlots();
            OnAllPropertiesChanged();
        }
    }
}
