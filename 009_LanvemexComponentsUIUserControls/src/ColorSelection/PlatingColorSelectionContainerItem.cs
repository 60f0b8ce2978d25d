/*
 * Pairs one plating color view model with a main color element and four color selection
 * controllers, one per plating slot, and keeps the controllers and the model in step in both
 * directions. When the model raises PropertyChanged, each controller's key is reloaded with its
 * change handler detached. When a controller reports a new color, AssignColor writes each slot
 * that differs from the model inside a transaction and then reruns the used-flag check for shape
 * data. Cleanup undoes the wiring, and items sort by their plating view models.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public class PlatingColorSelectionContainerItem : BindingBase, ICleanup, IComparable<PlatingColorSelectionContainerItem>,IComparable
    {
        /// <summary>
        /// Zero-based view over the one-based slot accessors: this[0] is SlotA and this[3] is
        /// SlotD. BuildSlots, the event handlers, Cleanup and AssignColor all index through it, so
        /// their slot values run from 0 to 3.
        /// </summary>
        public AllColorTypesColorSelectionController this[int i]
        {
            get { return GetSlotItem(i + 1); }
            set { SetSlotItem(value, i + 1); }
        }

        /// <summary>
        /// <para>Every valid plating color has four plating slots (A to D) possibily pointing to threads of different colors.</para>
        /// <para>The user wants to specify the color of the plating and must be able to select threads of this plating.</para>
        /// <para>The MainColorItem is a separate ColorElement that is bound to a color selection control. This color element specifies
        /// the color of the plating, as long as the SlotItem's threads point to no concrete color. When the user selects the
        /// same color he previously chose with the MainColorItem, the actual plating threads are selected.</para>
        /// </summary>
        public PlatingColorElementItem MainColorItem
        {
            get { return mainColorItem; }
            set
            {
                if (MainColorItem != value)
                {
                    mainColorItem = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        private PlatingColorElementItem mainColorItem;
        private Lanvemex.Components.ViewModelFactory.IColorViewModel colorViewModel;

        /// <summary>
        /// View model of NonTechicalPlatingColors table that is represented by this class
        ///  </summary>
        [CanBeNull]
        public IPlatingColorItemViewModel MainItem { get { return mainItem; }  }
        private IPlatingColorItemViewModel mainItem;

        /// <summary>
        /// mainColorElementItem must not be null, because IsPossiblePlaceHolder is set on it at
        /// once. With a null platingColorItemViewModel nothing is subscribed and BuildSlots creates
        /// no controllers, so each source list below holds one null entry.
        /// </summary>
        public PlatingColorSelectionContainerItem(PlatingColorElementItem mainColorElementItem, IPlatingColorItemViewModel platingColorItemViewModel,
            IColorViewModel colorViewModel)
        {
            this.colorViewModel = colorViewModel;
            MainColorItem = mainColorElementItem;
            MainColorItem.IsPossiblePlaceHolder = false;

            if (platingColorItemViewModel != null)
            {
                mainItem = platingColorItemViewModel;
                mainItem.PropertyChanged += OnPlaitingItemPropertyChanged;
            }
            // Each source list captures the controller present at this moment, so the slots must
            // be built first; replacing SlotA later does not change SlotASource.
            BuildSlots();
            SlotASource = new List<AllColorTypesColorSelectionController> { SlotA };
            SlotBSource = new List<AllColorTypesColorSelectionController> { SlotB };
            SlotCSource = new List<AllColorTypesColorSelectionController> { SlotC };
            SlotDSource = new List<AllColorTypesColorSelectionController> { SlotD };

        }

        private AllColorTypesColorSelectionController slotA;
        public AllColorTypesColorSelectionController SlotA
        {
            get
            {
                return slotA;
            }
            set
            {
                // Assigning the instance already held raises no notification; the other slot
                // setters follow the same rule.
                if (SlotA != value)
                {
                    slotA = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        private AllColorTypesColorSelectionController slotB;
        public AllColorTypesColorSelectionController SlotB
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

        private AllColorTypesColorSelectionController slotC;
        public AllColorTypesColorSelectionController SlotC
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

        private AllColorTypesColorSelectionController slotD;
        public AllColorTypesColorSelectionController SlotD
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

        public IList<AllColorTypesColorSelectionController> SlotASource { get; }
        public IList<AllColorTypesColorSelectionController> SlotBSource { get; }
        public IList<AllColorTypesColorSelectionController> SlotCSource { get; }
        public IList<AllColorTypesColorSelectionController> SlotDSource { get; }

        /// <summary>
        /// returns the plating color name, used by list box for retrieving list item names
        /// </summary>
        public string Index {
            // Falls back to an empty string when there is no plating view model, as after Cleanup.
            get {
                var mainItem = MainItem;
                return mainItem?.PlatingColorName ?? String.Empty;
            }
        }

        public string ToolTip
        {
            get
            {
                // Builds the plating color name, then the raw key after " - #" for users with the
                // Development right, then one line per slot, "1. key" through "4. key", read
                // through the one-based GetSlotItem.
                if (MainItem != null)
                {
                    var toolTip = MainItem.Key.GetPlatingColorName();
                    if (AccessSecurity.IsRightGranted(SecurityRights.Development))
                        toolTip += " - #" + MainItem.Key.Key;
                    for (var i = 1; i < 5; i++)
                    {
                        var slot = GetSlotItem(i);
                        toolTip += Environment.NewLine + i + ". " + slot.SelectedKey.Key;
                    }
                    return toolTip;
                }
                return string.Empty;

            }
        }

        #region ICleanup

        /// <summary>
        /// Only the first block depends on MainItem. The loop then cleans up each slot and nulls it
        /// through the slot setters. A second call finds MainItem and every slot null and changes
        /// nothing.
        /// </summary>
        public void Cleanup()
        {
            if (MainItem != null)
            {
                MainItem.PropertyChanged -= this.OnPlaitingItemPropertyChanged;
                mainItem = null;
                colorViewModel = null;
                MainColorItem.Cleanup();
            }

            for (int i = 0; i < 4; i++)
            {
                this[i]?.Cleanup();
                this[i] = null;
            }

        }

        #endregion

        #region IComparable implemtation

        public int CompareTo(object obj)
        {
            var platingColorSelectionContainerItem = obj as PlatingColorSelectionContainerItem;
            if (platingColorSelectionContainerItem != null)
                return CompareTo(platingColorSelectionContainerItem);
            return 0;
        }
        /// <summary>
        /// Ordering is left to the plating view models. Without a MainItem the result is 0, and
        /// CompareTo(object) also returns 0 for anything that is not a container item.
        /// </summary>
        public int CompareTo(PlatingColorSelectionContainerItem other)
        {
            return ((IComparable)MainItem)?.CompareTo(other.MainItem) ?? 0;
        }

        #endregion

        #region slot access by number


        public AllColorTypesColorSelectionController GetSlotItem(int slotNumber)
        {
            AllColorTypesColorSelectionController result = null;
            switch (slotNumber)
            {
                case 1:
                    result = SlotA;
                    break;
                case 2:
                    result = SlotB;
                    break;
                case 3:
                    result = SlotC;
                    break;
                case 4:
                    result = SlotD;
                    break;
            }

            return result;
        }

        public void SetSlotItem(AllColorTypesColorSelectionController newColorElement, int slotNumber)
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

        #endregion

        /// <summary>
        /// Allowed only when a plating view model exists, the key is not already among its
        /// GetYcColors, and the color type is neither Foundation1 nor Foundation2. tableItemColor
        /// must not be null.
        /// </summary>
        internal bool CanAssign(ITableItemColor tableItemColor)
        {
            if (MainItem != null)
                return !MainItem.GetYcColors.Contains(tableItemColor.Key) 
                    && tableItemColor.Key.GetTableColorType() != TableColorTypes.Foundation1
                    && tableItemColor.Key.GetTableColorType() != TableColorTypes.Foundation2;
            return false;
        }

        /// <summary>
        /// Returns the one-based number of the first slot whose selected key matches, or 0 if none
        /// does; AssignColor's slot is zero-based instead. The slots must already be built, which
        /// needs a MainItem.
        /// </summary>
        internal int GetSlot(Key16 key)
        {
            for (int i = 0; i < 4; i++)
            {
                if (this[i].SelectedKey.Equals(key))
                    return i + 1;
            }
            return 0;
        }

        private void AssignColor(int slot, ITableItemColor color)
        {
            // Does nothing without a model or color, or when the model already holds this key for
            // the zero-based slot. OnSelectedColorChanged relies on this so that only the changed
            // slots are written.
            if (MainItem != null && color != null 
                && MainItem.GetYcColor(slot).Key != color.Key.Key)
            {
                using (new TransactionUnit(TransactionId.Table_PlatingColor_AssignColor, true))
                {
                    var assignment = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Business.IColorAssignment>();
                    // An empty key is first written to the slot directly through SetYpiKey, and
                    // the assignment service is then called with it.
                    if (color.Key.Equals(Key16.Empty))
                    {
                        MainItem.SetYpiKey(slot, color.Key);
                    }
                    // If the service refuses, the user is told, and the slot's selection is reset
                    // to the empty key so the slot does not keep the rejected color.
                    if (!assignment.AssignPlatingColor(MainItem.Key, color.Key, slot, colorViewModel.DataTable.Presenter.Tables))
                    {
                        LanvemexMessageBox.Show(Translation["PlatingColorsAssignError"].ToString(),
                            Translation["PlatingColorsAssignErrorTitle"].ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                        this[slot].SelectedKey = Key16.Empty;
                    }
                }
                // The used-flag check runs after the transaction scope has closed, and only when
                // the presenter is shape data.
                if (colorViewModel.DataTable.Presenter is Data.PatternData.Shape.IShapeData)
                {
                    var data = ViewModel.Factory.GetShapeDataViewModel((Data.PatternData.Shape.IShapeData)colorViewModel.DataTable.Presenter);
                    var checker = DependencyInjectionFactory.GetInstance<Lanvemex.Components.Business.IShaping>();
                    checker.RunUsedFlagChecker(data);
                }
            }
        }

        /// <summary>
        /// An existing controller is detached and cleaned up first. Without a MainItem it is not
        /// replaced and stays in its slot.
        /// </summary>
        private void BuildSlots()
        {
            for (int i = 0; i < 4; i++)
            {
                if (this[i] != null)
                {
                    this[i].SelectedColorChanged -= OnSelectedColorChanged;
                    this[i].Cleanup();
                }
                if (MainItem != null)
                {
                    // A controller's key is set only when colorViewModel.Items contains a match,
                    // so a key not listed there leaves the controller unselected.
                    var threadItem = colorViewModel.Items.FirstOrDefault(itm =>
                       itm.Key.Equals(MainItem.GetYcColor(i)));
                    this[i] = new AllColorTypesColorSelectionController();
                    this[i].ShowYarnColor = true;
                    this[i].ShowEmptyColor = true;
                    this[i].ShowTechnicalColor = true;
                    this[i].Init();
                    if (threadItem != null)
                        this[i].SelectedKey = threadItem.Key;
                    // The handler is attached after the initial key is set, so loading the stored
                    // color cannot reach AssignColor through this subscription.
                    this[i].SelectedColorChanged += OnSelectedColorChanged;
                }
            }
        }

        /// <summary>
        /// Each handler is detached while its key is copied from the model, so the copies are not
        /// written back through AssignColor. Unlike BuildSlots, this copies keys without checking
        /// colorViewModel.Items.
        /// </summary>
        private void OnPlaitingItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MainColorItem.OnPlaitingItemChanged();
            for (int i = 0; i < 4; i++)
            {
                this[i].SelectedColorChanged -= OnSelectedColorChanged;
                this[i].SelectedKey = mainItem.GetYcColor(i);
                this[i].SelectedColorChanged += OnSelectedColorChanged;
            }
            OnAllPropertiesChanged();
        }

        /// <summary>
        /// The sender is ignored and all four slots are passed on. If only the controller at index
        /// 2 changed, AssignColor skips indexes 0, 1 and 3 because their keys already match the
        /// model.
        /// </summary>
        private void OnSelectedColorChanged(object sender, EventArgs eventArgs)
        {
            for (int i = 0; i < 4; i++)
            {
                AssignColor(i, this[i].SelectedColor);
            }
        }
    }
}
