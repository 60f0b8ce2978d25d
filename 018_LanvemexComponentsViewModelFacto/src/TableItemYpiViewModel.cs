/*
 * Wraps one YPI entry of a table for the UI and owns the view models of its yPi nodes. Edits go
 * through UpdateItemRefProperties transactions. Change notices from the data item pass through
 * OnTableItemChanged into PropertyChanged, then to this item's weak ItemChanged event, then to the
 * parent TableYpiViewModel, in that order. OnNodeAdded creates at most one node view model per
 * data node, and each one keeps this item as its parent. IndicatorText and CompareTo turn the
 * entry type into a short label and a sort order that puts Q entries ahead.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	using System;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows.Media;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Translation;

	/// <summary>
	///   View model for a YPI item reference.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemYpiViewModel
		: TableItemRefParameterBaseViewModel<TableYpiViewModel, ITableItemRefYpi, ITableItemNodeYpiViewModel, ITableItemRefNodeYpi>, 
		  ITableItemYpiViewModel
	{
		/// <summary>
		/// The UiWeakEventHandler for notifying about parameter item changes.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		public TableItemYpiViewModel(TableYpiViewModel parentViewModel, ITableItemRefYpi tableDataItem) : base(parentViewModel, tableDataItem)
		{
			// This handler is attached here and removed again in Cleanup.
			this.DataItem.TableItemChanged += this.OnTableItemChanged;
		}

		/// <inheritdoc />
		public string DebuggerDisplay => string.Format("{0} {1} : {2}", typeof(TableItemYpiViewModel).Name, nameof(this.Key), this.Key.Key);

		/// <inheritdoc />
		public override string IndicatorText
		{
			get
			{
				// An Index entry shows its Ypi index, or "?" while the index is unset; Q shows "Q"; any
				// other type gives null.
				switch (this.ItemType)
				{
					case TableItemYpiType.Index:
						if (this.YpiIndex != null)
						{
							return this.YpiIndex.ToString();
						}
						else
						{
							return "?";
						}
					case TableItemYpiType.Q:
						return "Q";
				}

				return null;
			}
		}

		/// <inheritdoc />
		public TableItemYpiType ItemType
		{
			get { return this.DataItem.ItemType; }

			set
			{
				// Setting the same type opens no transaction.
				if (this.ItemType != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.DataItem.ItemType = value);
				}
			}
		}

		/// <inheritdoc />
		public ushort? YpiIndex
		{
			get
			{
				return this.DataItem.YpiIndex;
			}

			set
			{
				// Both null, or both set to the same number, means no change and no transaction.
				// For example, 3 to 3 returns here, while null to 0 is written.
				if (this.YpiIndex == null && value == null || (this.YpiIndex != null && value != null && this.YpiIndex.Value == value.Value))
				{
					return;
				}

				TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.DataItem.YpiIndex = value);
			}
		}

		/// <inheritdoc />
		public override int CompareTo(object obj)
		{
			// Q entries sort before Index entries, and entries of one type use the base order. Other
			// type pairs also fall back to the base order.
			if (obj is TableItemYpiViewModel)
			{
				var model = (TableItemYpiViewModel)obj;
				if (this.ItemType == model.ItemType)
				{
					return base.CompareTo(obj);
				}

				switch (this.ItemType)
				{
					case TableItemYpiType.Index:
						if (model.ItemType == TableItemYpiType.Q)
						{
							// Index after Q gives 1; an Index entry against a different type that is
							// not Q falls through to the base order.
							return 1;
						}

						break;

					case TableItemYpiType.Q:
						// A Q entry sorts before an entry of any other type.
						return -1;
				}
			}

			return base.CompareTo(obj);
		}


		/// <inheritdoc />
		public event EventHandler<EventArgs<TableItemRefYpiProperties>> ItemChanged
		{
			add
			{
				this.itemChangedUiWeakEvent.Add(value);
			}

			remove
			{
				this.itemChangedUiWeakEvent.Remove(value);
			}
		}

		/// <inheritdoc />
		public override void Cleanup()
		{
			// Detaches from the data item before the base cleanup runs.
			this.DataItem.TableItemChanged -= this.OnTableItemChanged;

			base.Cleanup();
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return this.DebuggerDisplay;
		}

		/// <inheritdoc />
		protected override ITableItemNodeYpiViewModel OnNodeAdded(ITableItemRefNodeYpi newItem, bool initial)
		{
			// Data nodes are compared by reference. A node that already has a view model gets no
			// second one, and null is returned.
			if (this.NodeViewModels.All(itm => itm.NodeItem != newItem))
			{
				var tableItemNodeViewModel = new TableItemNodeYpiViewModel(this, newItem);
				if (initial)
				{
					// During initial creation, the node view model is added straight to the
					// collection.
					this.NodeViewModels.Add(tableItemNodeViewModel);
				}
				else
				{
					// Later additions are handed to Factory.AddSyncToUiThread instead of being
					// added directly.
					Factory.AddSyncToUiThread(this.NodeViewModels, tableItemNodeViewModel);
				}

				return tableItemNodeViewModel;
			}

			return null;
		}

		private void OnTableItemChanged(object sender, EventArgs<TableItemRefYpiProperties> e)
		{
			// Properties without a case raise no PropertyChanged but still reach both forwarding
			// steps below.
			switch (e.Argument)
			{
				case TableItemRefYpiProperties.Key:
					this.OnPropertyChanged(() => this.Key);
					break;

				case TableItemRefYpiProperties.IsUsed:
					this.OnPropertyChanged(() => this.IsUsed);
					break;

				case TableItemRefYpiProperties.IsUsedForSave:
					this.OnPropertyChanged(() => this.IsUsedForSave);
					break;

				case TableItemRefYpiProperties.ItemColor:
					this.OnPropertyChanged(() => this.ItemColor);
					// Color is read from ItemColor, so both notifications are raised.
					this.OnPropertyChanged(() => this.Color);
					break;

				case TableItemRefYpiProperties.IsFavorite:
					this.OnPropertyChanged(() => this.IsFavorite);
					break;

				case TableItemRefYpiProperties.IsOverwritable:
					this.OnPropertyChanged(() => this.IsOverwritable);
					break;

				case TableItemRefYpiProperties.IsInSetup:
					this.OnPropertyChanged(() => this.IsInSetup);
					break;

				case TableItemRefYpiProperties.IsUsedInSintralFunction:
					this.OnPropertyChanged(() => this.IsUsedInSintralFunction);
					break;

				case TableItemRefYpiProperties.SortIndex:
					this.OnPropertyChanged(() => this.SortIndex);
					break;

				case TableItemRefYpiProperties.ItemType:
					this.OnPropertyChanged(() => this.ItemType);
					break;

				case TableItemRefYpiProperties.YpiIndex:
					this.OnPropertyChanged(() => this.YpiIndex);
					// IndicatorText shows the index for Index entries, so it is raised together
					// with YpiIndex.
					this.OnPropertyChanged(() => this.IndicatorText);
					break;
			}

			// This item's own listeners are told first, then the parent re-fires the change with
			// this item attached.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefYpiProperties>(e.Argument));

			this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefYpiProperties>(e.Argument));
		}
	}
}
