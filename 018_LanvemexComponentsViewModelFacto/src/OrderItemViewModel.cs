namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;

    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// ViewModel of a item in an order range.
    /// </summary>
    public class OrderItemViewModel : TableRepositoryItem<ITableOrder>, IOrderItemViewModel
    {
        #region Fields

        private readonly OrderViewModel orderViewModel;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderItemViewModel" /> class.
        /// </summary>
        /// <param name="orderViewModel">The order ViewModel.</param>
        /// <param name="table">The table.</param>
        /// <param name="tableItem">  The table item.</param>
        public OrderItemViewModel(OrderViewModel orderViewModel, ITableOrder table, ITableItemOrder tableItem)
            : base(table, tableItem)
        {
            this.orderViewModel = orderViewModel;
            // Must run after the order view model is stored, because the lookup reads design
            // regions through it.
            this.UpdateDesignRegionItemViewModel();
        }

        #region Properties

        public string OrderNumber => this.MainIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public string SpaSequenceDestination { get; set; }

        /// <summary>
        /// Gets/sets the item's description value.
        /// </summary>
        public override string Description
        {
            get
            {
                return base.Description;
            }

            set
            {
                base.Description = value;
                // The parent is told about every description change so it can refresh related
                // state, such as name validation on the other items.
                this.orderViewModel.OnOrderDescriptionChanged();
            }
        }

        /// <summary>
        /// Gets or sets the design region view model.
        /// </summary>
        /// <value>
        /// The design region view model.
        /// </value>
        public IDesignRegionViewModel DesignRegionViewModel { get; set; }

        /// <summary>
        /// Gets/sets the item's factor value.
        /// </summary>
        public ushort Factor
        {
            get
            {
                return this.Item.Factor;
            }

            set
            {
                if (this.Factor != value)
                {
                    this.ItemRw.Factor = value;

                    this.ApplyItemToData();

                    this.OnAutoPropertyChanged(Property.NameOf(() => this.Factor));
                }
            }
        }

        /// <summary>
        /// Gets/sets the item's master setup region key.
        /// </summary>
        public Key16 MasterSetupRegionKey
        {
            get
            {
                return this.Item.MasterSetupRegionKey;
            }

            set
            {
                if (!this.MasterSetupRegionKey.Equals(value))
                {
                    this.ItemRw.MasterSetupRegionKey = value;

                    this.ApplyItemToData();
                    // The selected region is derived from this key, so the combobox binding is
                    // refreshed as well.
                    this.OnPropertyChanged(() => this.SelectedMasterSetupRegionViewModel);
                    this.OnAutoPropertyChanged(Property.NameOf(() => this.MasterSetupRegionKey));
                }
            }
        }

        /// <summary>
        /// Gets/sets the item's name value.
        /// </summary>
        public string Name
        {
            get
            {
                // Sub items take their name from the linked design region. If no region with the
                // item's region key was found, the item's own name is used.
                if (this.IsSubItem && this.DesignRegionViewModel != null)
                {
                    return this.DesignRegionViewModel.Name;
                }

                return this.Item.Name;
            }

            set
            {
                if (this.Name != value)
                {
                    // Only main items store their own name. For sub items the name is written to
                    // the design region, and the region's change event raises Name here.
                    if (this.IsMainItem)
                    {
                        this.ItemRw.Name = value;

                        this.ApplyItemToData();

                        this.OnAutoPropertyChanged(Property.NameOf(() => this.Name));
                        // The other rows' name checks hold this row's name.
                        this.orderViewModel.OnOrderDescriptionChanged();
                    }
                    else if (this.DesignRegionViewModel != null)
                    {
                        this.DesignRegionViewModel.Name = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a validation object for order description names.
        /// </summary>
        public IValidation OrderNameValidation
        {
            get
            {
                // A new validation object is built on each read. Callers must read it again to
                // pick up changes to the blocked names.
                var orderNameValidation = DependencyInjectionFactory.GetInstance<IValidation>();

                // Name cannot be empty
                orderNameValidation.CreateAndAddRule<IDenyEmptyValueRule>();

                // Also brackets cannot be used because they are used in the other file types
                var bannedCharRule = orderNameValidation.CreateRule<IBannedStringRule>();
                // Every character in this string is rejected.
                bannedCharRule.BannedChars = "()[]{}";
                orderNameValidation.AddRule(bannedCharRule);

                // Name cannot be the same as an existing one
                var denyValueRule = orderNameValidation.CreateRule<IDenyValuesRule>();
                // Only main item names count as taken, because sub item names come from design
                // regions.
                List<string> blockedValues = this.orderViewModel.InternalItems
                                                    .Where(itm => itm.IsMainItem)
                                                    .Select(itm => itm.Name)
                                                    .ToList();
                // The item's own current name is removed, so keeping it unchanged is not a
                // duplicate. List.Remove drops only the first match.
                blockedValues.Remove(this.Name);

                denyValueRule.DeniedValues = blockedValues;
                orderNameValidation.AddRule(denyValueRule);

                return orderNameValidation;
            }
        }

        /// <summary>
        /// Gets/sets the item's region key.
        /// </summary>
        public Key16 RegionKey
        {
            get
            {
                return this.Item.RegionKey;
            }

            set
            {
                if (!this.RegionKey.Equals(value))
                {
                    this.ItemRw.RegionKey = value;

                    this.ApplyItemToData();
                    this.UpdateDesignRegionItemViewModel();
                    this.OnPropertyChanged(() => this.Name);

                    this.OnAutoPropertyChanged(Property.NameOf(() => this.RegionKey));
                }
            }
        }

        /// <summary>
        /// Get or sets the selected master setup region view model by combobox.
        /// </summary>
        /// <value>
        /// The selected master setup region view model.
        /// </value>
        public IDesignRegionViewModel SelectedMasterSetupRegionViewModel
        {
            get
            {
                return this.orderViewModel.PatternDataViewModel.DesignRegionViewModelCollection
                                          .FirstOrDefault(itm => itm.Key.Equals(this.MasterSetupRegionKey));
            }

            set
            {
                // A null selection is ignored, so clearing the combobox never clears the stored
                // key.
                if (value != null && this.SelectedMasterSetupRegionViewModel != value)
                {
                    this.MasterSetupRegionKey = value.Key;

                    this.OnAutoPropertyChanged(Property.NameOf(() => this.SelectedMasterSetupRegionViewModel));
                }
            }
        }

        /// <summary>
        /// Gets/sets the item.
        /// </summary>
        protected new ITableItemOrder Item
        {
            get
            {
                return (ITableItemOrder)base.Item;
            }

            set
            {
                base.Item = value;
                // Replacing the item can change the region key, so the design region link and its
                // event subscription are rebuilt.
                this.UpdateDesignRegionItemViewModel();
                this.OnPropertyChanged(() => this.SelectedMasterSetupRegionViewModel);
            }
        }

        /// <summary>
        /// Gets the item rw.
        /// </summary>
        /// <value>
        /// The item rw.
        /// </value>
        protected new ITableItemOrderRw ItemRw
        {
            get
            {
                return base.ItemRw as ITableItemOrderRw;
            }
        }

        #endregion Properties

        #region Methodes

        /// <summary>
        /// Refresh Item from data.
        /// </summary>
        public override void UpdateDataItem()
        {
            this.Item = this.Table.Get(this.Key);

            this.OnAllPropertiesChanged();
        }

        /// <summary>
        /// Cleanup this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (this.DesignRegionViewModel != null)
            {
                // Unsubscribes so the design region no longer holds this item alive through the
                // handler.
                this.DesignRegionViewModel.PropertyChanged -= this.OnDesignRegionItemPropertyChanged;
            }
        }

        /// <summary>
        /// Forces the order description validation to be updated (e.g. after some orders had been deleted).
        /// </summary>
        internal void UpdateDescriptionValidation()
        {
            this.OnPropertyChanged(() => this.OrderNameValidation);
        }

        /// <summary>
        /// Updates the design region description view model.
        /// </summary>
        private void UpdateDesignRegionItemViewModel()
        {
            // Only sub items link to a design region. Main items keep their link unchanged.
            if (this.IsSubItem)
            {
                if (this.DesignRegionViewModel != null)
                {
                    // The old handler is removed before the region is looked up again, so handlers
                    // are never added twice.
                    this.DesignRegionViewModel.PropertyChanged -= this.OnDesignRegionItemPropertyChanged;
                }

                this.DesignRegionViewModel = this.orderViewModel.PatternDataViewModel.DesignRegionViewModelCollection
                                           .FirstOrDefault(itm => itm.Key.Equals(this.RegionKey));

                if (this.DesignRegionViewModel != null)
                {
                    this.DesignRegionViewModel.PropertyChanged += this.OnDesignRegionItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Called when the design region description property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs instance containing the event data.</param>
        private void OnDesignRegionItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This null variable is used only to build the property name expression. It is never
            // dereferenced.
            IDesignRegionViewModel dummyItem = null;

            if (Property.ChangedValidation(e.PropertyName, Property.NameOf(() => dummyItem.Name)))
            {
                this.OnPropertyChanged(() => this.Name);
            }
        }

        #endregion Methodes
    }
}
