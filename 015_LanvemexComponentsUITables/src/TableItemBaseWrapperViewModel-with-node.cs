namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
	/// Base class for the own items and region items
	/// </summary>
	/// <typeparam name="TDataTableItem">data table item</typeparam>
	/// <typeparam name="TItemViewModel">view model item</typeparam>
	public abstract partial class TableItemBaseWrapperViewModel<TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel> : BindingBase, ICleanup
		where TDataTableItem : ITableItemRefParameterBase
		where TItemViewModel : ITableItemRefParameterBaseViewModel<TDataTableItem, TNodeViewModel, TDataNode>
		where TDataNode : ITableItemRefNodeBase
		where TNodeViewModel : ITableItemNodeBaseViewModel<TDataNode>
	{
		#region Fields

		private TNodeViewModel currentNodeViewModel;
		private bool isInGlobalStatus;
		private bool isInGlobalStatusFront;
		private bool isInGlobalStatusRear;
		/// <summary>
		/// Starts true, so sub-items show until a main item collapses them.
		/// </summary>
		private bool isShownSubItems = true;
		private bool isVisible = true;

		#endregion

		#region Constructors

		/// <summary>
		/// init item
		/// </summary>
		/// <param name="itemViewModel">view model</param>
		/// <param name="type">type</param>
		protected TableItemBaseWrapperViewModel(TItemViewModel itemViewModel, WrapperType type)
		{
			this.Type = type;
			this.ItemViewModel = itemViewModel;

			// Only a main item subscribes to node collection changes; region items created here
			// are driven by their main item.
			this.InitItemViewModel();
		}

        public int MaxSortIndex
        {
            get { return GetMaxSortIndex(); }
		}

        #endregion

        #region Constructors

        /// <summary>
        /// standard c'tor
        /// </summary>
        protected TableItemBaseWrapperViewModel()
		{
			// The parameterless path has no item view model yet; SetNewItem must supply one before
			// node or colour members are used.
			this.Type = WrapperType.MainItem;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets whether the item is not used in a Sintral function (the number cells bound to it
		/// may then be cleared).
		/// </summary>
		public bool IsNotUsedInSintralFunction
		{
			get
			{
				return !this.ItemViewModel.IsUsedInSintralFunction;
			}
		}

		/// <summary>
		/// Gets or sets the color of the item.
		/// </summary>
		public DataColor ItemColor
		{
			get
			{
				return this.ItemViewModel.ItemColor;
			}

			set
			{
				if (this.ItemColor != value)
				{
					this.ItemViewModel.ItemColor = value;
				}
			}
		}

		/// <summary>
		/// gets and sets the color
		/// </summary>
		public Color Color
		{
			get
			{
				return this.ItemColor.Color;
			}

			set
			{
				if (this.ItemColor.Color != value)
				{
					this.ItemColor = new DataColor(value);
				}
			}
		}
        
        public TNodeViewModel CurrentNodeViewModel
        {
            get
            {
                return this.currentNodeViewModel;
            }

            set
            {
                // The comparison reads through the property, so an unchanged assignment raises no
                // change notification.
                if (!object.Equals(this.CurrentNodeViewModel, value))
                {
                    this.currentNodeViewModel = value;
                    this.OnAutoPropertyChanged("CurrentNodeViewModel");
                }
            }
        }

        public bool HasShowAbleSubItems
        {
            // More than one node means there is something beyond the main node to show or hide; a
            // single node reports false.
            get { return this.ItemViewModel.NodeViewModelCollection.Count > 1; }
        }

        /// <summary>
        /// gets and sets if item is in global status
        /// </summary>
        public virtual bool IsInGlobalStatus
		{
			get
			{
				return this.isInGlobalStatus;
			}

			set
			{
				if (this.IsInGlobalStatus != value)
				{
					this.isInGlobalStatus = value;
					this.OnAutoPropertyChanged("IsInGlobalStatus");
				}
			}
		}

		/// <summary>
		/// gets and sets if item is in global status front
		/// </summary>
		public virtual bool IsInGlobalStatusFront
		{
			get
			{
				return this.isInGlobalStatusFront;
			}

			set
			{
				if (this.IsInGlobalStatusFront != value)
				{
					this.isInGlobalStatusFront = value;
					this.OnAutoPropertyChanged("IsInGlobalStatusFront");
				}
			}
		}

		/// <summary>
		/// gets and sets if item is in global status rear
		/// </summary>
		public virtual bool IsInGlobalStatusRear
		{
			get
			{
				return this.isInGlobalStatusRear;
			}

			set
			{
				if (this.IsInGlobalStatusRear != value)
				{
					this.isInGlobalStatusRear = value;
					this.OnAutoPropertyChanged("IsInGlobalStatusRear");
				}
			}
		}

		/// <summary>
		/// gets if this is the main item
		/// </summary>
		public bool IsMainItem
		{
			get
			{
				return this.Type == WrapperType.MainItem;
			}
		}

		/// <summary>
		/// gets if this is the item a region item
		/// </summary>
		public bool IsRegionItem
		{
			get
			{
				return this.Type == WrapperType.RegionItem;
			}
		}

		/// <summary>
		/// gets and sets if the sub items are shown
		/// </summary>
		public bool IsShownSubItems
		{
			get
			{
                return this.isShownSubItems;
			}

			set
			{
				// Skipping equal values avoids re-walking every row and re-raising notifications
				// when a binding writes back the same state.
				if (this.isShownSubItems != value)
				{
					this.isShownSubItems = value;

					// Region rows are matched by sharing this row's item view model, so only the
					// sub-items of this main item follow the toggle.
					foreach (TableItemBaseWrapperViewModel<TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel> regionItem in this.GetInternalItems()
						.Where(itm => Equals(itm.ItemViewModel, this.ItemViewModel) && itm.Type == WrapperType.RegionItem))
					{
						regionItem.IsVisible = this.IsShownSubItems;
					}

					this.OnAutoPropertyChanged("IsShownSubItems");
				}
			}
		}

		/// <summary>
		/// gets and sets if item is visible
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return this.isVisible;
			}

			set
			{
				if (this.IsVisible != value)
				{
					this.isVisible = value;
					this.OnAutoPropertyChanged("IsVisible");
				}
			}
		}

		/// <summary>
		/// gets the view model
		/// </summary>
		public TItemViewModel ItemViewModel { get; private set; }

		/// <summary>
		/// gets and sets the sort index
		/// </summary>
        public double SortIndex
        {
            get
            {
                return this.ItemViewModel.SortIndex;
            }

            set
            {
                // The value is truncated toward zero before comparing, so 2.9 and 2 count as the
                // same position and no reorder happens.
                int newSortIndex = (int)value;

                if ((int)this.SortIndex != newSortIndex)
                {
                    // Reordering is left to the derived class, which owns the full item list and
                    // knows the valid range.
                    ReorderItems(newSortIndex);
                }
            }
		}

		/// <summary>
		/// gets the type
		/// </summary>
		public WrapperType Type { get; set; }

		#endregion

		/// <summary>
		/// internal method to get the internal item
		/// </summary>
		protected abstract IEnumerable<TableItemBaseWrapperViewModel<TDataTableItem, TItemViewModel, TDataNode, TNodeViewModel>> GetInternalItems();
		/// <summary>
		/// Backs MaxSortIndex and is called on every read, so the value always reflects the current
		/// item list.
		/// </summary>
		protected abstract int GetMaxSortIndex();
        protected abstract void OnAddRegionItems(IList<TNodeViewModel> newItems);
		protected abstract void OnRemoveRegionItems(IList<TNodeViewModel> oldItems);
		protected abstract void ReorderItems(int newSortIndex);

		#region Public Methods
		public void Cleanup()
		{
			// Removes the handler added in InitItemViewModel so a discarded row is no longer kept
			// alive or called by the node collection.
			this.ItemViewModel.NodeViewModelCollection.RemoveCollectionChanged(OnNodeCollectionChanged);
		}

		#endregion

		#region Methods

		#region Internal Methods

		/// <summary>
		/// virtual method to init the item view model. so it is possible to override the code
		/// </summary>
		internal virtual void InitItemViewModel()
		{
			// Region items share the main item's node collection, so subscribing them too would
			// add region rows twice per node.
			if (this.Type == WrapperType.MainItem)
			{
                this.ItemViewModel.NodeViewModelCollection.AddCollectionChanged(OnNodeCollectionChanged);
            }
		}

		internal void SetIsInGlobalFrontStatus(bool newValue)
		{
			// Writes the field directly and always notifies, so an external sync can push state
			// without passing the overridable public setter.
			this.isInGlobalStatusFront = newValue;

			this.OnPropertyChanged(() => this.IsInGlobalStatusFront);
		}

		internal void SetIsInGlobalRearStatus(bool newValue)
		{
			this.isInGlobalStatusRear = newValue;

			this.OnPropertyChanged(() => this.IsInGlobalStatusRear);
		}

		internal void SetIsInGlobalStatus(bool newValue)
		{
			this.isInGlobalStatus = newValue;

			this.OnPropertyChanged(() => this.IsInGlobalStatus);
		}

		internal void SetNewItem(TItemViewModel item)
		{
			// The item can be set only once; later calls are ignored so the row is never
			// subscribed to two collections.
			if (this.ItemViewModel == null)
			{
				this.ItemViewModel = item;
				// The main node is selected first so the row has a current node before change
				// tracking starts.
				this.CurrentNodeViewModel = this.ItemViewModel.MainNodeViewModel;
				this.InitItemViewModel();
			}
		}

		#endregion



		/// <summary>
		/// Only Add and Remove keep region rows in step; Replace, Move and Reset leave them as they
		/// are.
		/// </summary>
		private void OnNodeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // OfType drops any entry that is not a node view model, so the derived class
                    // gets only typed nodes, possibly an empty list.
                    this.OnAddRegionItems(e.NewItems.OfType<TNodeViewModel>().ToList());
                    break;

                case NotifyCollectionChangedAction.Remove:
					this.OnRemoveRegionItems(e.OldItems.OfType<TNodeViewModel>().ToList());
					break;
			}

			// Raised after every change, including ignored actions, because the node count may
			// have crossed the more-than-one threshold.
			this.OnPropertyChanged(() => this.HasShowAbleSubItems);
        }

		#endregion
	}
}
