namespace Lanvemex.Components.UI.Tables
{
    using System.Collections.Generic;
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
	public abstract class TableItemBaseWrapperViewModel<TDataTableItem, TItemViewModel> : BindingBase, ICleanup
		where TDataTableItem : ITableItemRefBase
		where TItemViewModel : ITableItemRefBaseViewModel<TDataTableItem>
	{
		#region Fields

		private bool isInGlobalStatus;
		private bool isInGlobalStatusFront;
		private bool isInGlobalStatusRear;

		#endregion Fields		

		#region Abstract Methods
		protected abstract int GetMaxSortIndex();
		/// <summary>
		/// Color reads and writes through this, so derived classes must return a non-null colour
		/// once the row is bound.
		/// </summary>
		public abstract DataColor ItemColor { get; set; }

		/// <summary>
		/// Unlike the node variant, the sort index here is an unsigned 16-bit value stored by the
		/// derived class.
		/// </summary>
		public abstract ushort SortIndex { get; set; }


		protected abstract IEnumerable<TableItemBaseWrapperViewModel<TDataTableItem, TItemViewModel>> GetInternalItems();

		#endregion Abstract Methods

		#region Constructors

		/// <summary>
		/// init item
		/// </summary>
		/// <param name="itemViewModel">view model</param>
		protected TableItemBaseWrapperViewModel(TItemViewModel itemViewModel)
		{
			// The view model is set before InitItemViewModel so overrides can rely on it being
			// present.
			this.ItemViewModel = itemViewModel;

			this.InitItemViewModel();
		}

		public int MaxSortIndex
		{
			get { return GetMaxSortIndex(); }
		}

		#endregion Constructors

		#region  Protected Constructors

		/// <summary>
		/// standard c'tor
		/// </summary>
		protected TableItemBaseWrapperViewModel()
		{
		}

		#endregion Protected Constructors

		#region Properties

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
				// A new DataColor is created only on a real change, so repeated writes of the same
				// colour do not reset ItemColor.
				if (this.ItemColor.Color != value)
				{
					this.ItemColor = new DataColor(value);
				}
			}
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
		/// gets the view model
		/// </summary>
		public TItemViewModel ItemViewModel { get; private set; }

		#endregion Properties

		#region Public Methods
		/// <summary>
		/// Empty by default; derived classes release whatever they subscribed to in
		/// InitItemViewModel.
		/// </summary>
		public virtual void Cleanup()
		{
		}

		#endregion Public Methods

		#region Methods

		#region Internal Methods

		/// <summary>
		/// virtual method to init the item view model. so it is possible to override the code
		/// </summary>
		internal virtual void InitItemViewModel()
		{

		}

		internal void SetIsInGlobalFrontStatus(bool newValue)
		{
			// Bypasses the change check of the public setter and always notifies, for use by the
			// table's global status sync.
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
			// Set once only; a second item is ignored rather than replacing the first.
			if (this.ItemViewModel == null)
			{
				this.ItemViewModel = item;
				this.InitItemViewModel();
			}
		}

		#endregion Internal Methods

		#endregion Methods

	}


}
