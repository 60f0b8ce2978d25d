/*
 * Edits one tooltip configuration: its scalar properties read and write the data object directly
 * and notify only on change. The item view models mirror the data's Items list; Load builds one
 * per data item, AddItem and RemoveItem change both lists together, and Reload replaces both from
 * XML. A read-only wrapper over the same item collection is exposed for binding.
 */
using System;
using System.Collections.ObjectModel;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{   using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Lanvemex.Components.Data;

    public class ToolTipConfigurationViewModel : BindingBase, IToolTipConfigurationViewModel
    {
        #region properties ..

        /// <summary>
        /// Mutable list behind the read-only collection; changes made here show through that
        /// wrapper.
        /// </summary>
        public AsyncObservableCollection<IToolTipConfigurationItemViewModel> ItemViewModels { get; } = new AsyncObservableCollection<IToolTipConfigurationItemViewModel>();

        public string Name
        {
            get { return this.ToolTipConfigurationData.Name; }
            set
            {   if (this.Name != value)
                {   this.ToolTipConfigurationData.Name = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public OptionViewModel ParentViewModel { get; }

        public ToolTipConfigurationType Type { get; }

        public double ThresholdNumeric
        {
            get { return this.ToolTipConfigurationData.ThresholdNumeric; }
            set
            {
                // Compared with Equals, so assigning NaN over NaN counts as no change and raises
                // nothing.
                if (!this.ThresholdNumeric.Equals(value))
                {
                    this.ToolTipConfigurationData.ThresholdNumeric = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ToolTipConfigurationThresholdType ThresholdReferenceType
        {
            get { return this.ToolTipConfigurationData.ThresholdReferenceType; }
            set
            {
                if (this.ThresholdReferenceType != value)
                {
                    this.ToolTipConfigurationData.ThresholdReferenceType = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ushort ThresholdStitch
        {
            get { return this.ToolTipConfigurationData.ThresholdStitch; }
            set
            {
                if (this.ThresholdStitch != value)
                {
                    this.ToolTipConfigurationData.ThresholdStitch = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ToolTipConfigurationTitleType TitleType
        {
            get { return this.ToolTipConfigurationData.TitleType; }
            set
            {
                if (this.TitleType != value)
                {
                    this.ToolTipConfigurationData.TitleType = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ToolTipConfigurationData ToolTipConfigurationData { get; }

        public ReadOnlyObservableCollection<IToolTipConfigurationItemViewModel> ToolTipConfigurationItemViewModelCollection { get; }

        public ToolTipConfigurationUnit Unit
        {
            get { return this.ToolTipConfigurationData.Unit; }
            set
            {
                if (this.Unit != value)
                {
                    this.ToolTipConfigurationData.Unit = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        #endregion ..

        #region ctor ..
        public ToolTipConfigurationViewModel(OptionViewModel parentViewModel, ToolTipConfigurationData toolTipConfigurationData, ToolTipConfigurationType type)
        {
            this.ParentViewModel = parentViewModel;
            this.ToolTipConfigurationData = toolTipConfigurationData;
            this.Type = type;
            // Load fills ItemViewModels before the read-only wrapper is made; the wrapper still
            // shows later changes because it views the same collection.
            this.Load();

            this.ToolTipConfigurationItemViewModelCollection = new ReadOnlyObservableCollection<IToolTipConfigurationItemViewModel>(this.ItemViewModels);
        }
        #endregion ..

        #region methods ..
        public void AddItem(IToolTipConfigurationItemViewModel newItem)
        {
            // Only an item without a parent is attached, such as one from CreateItem, so adding
            // the same item twice leaves one entry; any other implementation of the interface
            // fails at the cast.
            if (((ToolTipConfigurationItemViewModel)newItem).ParentViewModel == null)
            {
                ((ToolTipConfigurationItemViewModel)newItem).ParentViewModel = this;
                this.ItemViewModels.Add(newItem);
                this.ToolTipConfigurationData.Items.Add(((ToolTipConfigurationItemViewModel)newItem).ToolTipConfigurationItemData);
            }
        }

        public IToolTipConfigurationItemViewModel CreateItem()
        {   return new ToolTipConfigurationItemViewModel(null, new ToolTipConfigurationItemData());
        }

        public void RemoveItem(IToolTipConfigurationItemViewModel itemToRemove)
        {
            // An item that is not in the view-model list is ignored, and its data is removed only
            // if the data list still holds it.
            if (this.ItemViewModels.Contains(itemToRemove))
            {
                this.ItemViewModels.Remove(itemToRemove);
                if (this.ToolTipConfigurationData.Items.Contains(((ToolTipConfigurationItemViewModel)itemToRemove).ToolTipConfigurationItemData))
                {
                    this.ToolTipConfigurationData.Items.Remove(((ToolTipConfigurationItemViewModel)itemToRemove).ToolTipConfigurationItemData);
                }
            }
        }

        public void Reload(XElement newData)
        {
            // View models are cleared before the data reloads; then the notification makes
            // bindings read the new scalar values, and Load rebuilds the items from the new data.
            this.ItemViewModels.Clear();
            this.ToolTipConfigurationData.Load(newData);
            OnAllPropertiesChanged();
            this.Load();
        }

        /// <summary>
        /// Appends without clearing, so callers start from an empty list: the constructor gets a
        /// new one and Reload clears it first.
        /// </summary>
        private void Load()
        {
            foreach (var itemData in this.ToolTipConfigurationData.Items)
            {   var newViewModel = new ToolTipConfigurationItemViewModel(this, itemData);
                this.ItemViewModels.Add(newViewModel);
            }
        }
        #endregion ..
    }
}
