/*
 * Wraps one row range mark entry of a table for the UI. Reads come straight from the data item,
 * and every edit that changes a value goes through an UpdateItemRefProperties transaction. The
 * description is kept as a text id and shown translated, and Color is a plain Color view of the
 * stored DataColor. Change notices from the data item flow through OnTableItemChanged into
 * PropertyChanged, then to this item's weak ItemChanged event, then to the parent
 * TableRowRangeMarkViewModel, which re-fires them with this item attached. The constructor
 * attaches that handler and Cleanup detaches it.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Media;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Translation;

	/// <summary>
	///   View model for a RowRangeMark item reference.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemRowRangeMarkViewModel : 
		TableItemRefBaseViewModel<TableRowRangeMarkViewModel, ITableItemRefRowRangeMark>, 
		ITableItemRowRangeMarkViewModel
	{
		/// <summary>
		/// The UiWeakEventHandler for notifying about row item changes.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		/// <summary>
		/// Initializes a new instance of the <see cref="TableItemRowRangeMarkViewModel" /> class.
		/// </summary>
		/// <param name="parentViewModel">
		/// The parent view model.
		/// </param>
		/// <param name="tableDataItem">
		/// The data item.
		/// </param>
		public TableItemRowRangeMarkViewModel(TableRowRangeMarkViewModel parentViewModel, ITableItemRefRowRangeMark tableDataItem)
			: base(parentViewModel, tableDataItem)
		{
			// This handler stays attached to the data item until Cleanup removes it.
			this.DataItem.TableItemChanged += this.OnTableItemChanged;
		}

		/// <inheritdoc />
		public Color Color
		{
			get
			{
				return this.ItemColor.Color;
			}

			set
			{
				// An unchanged color is skipped. A new one is wrapped in a DataColor and goes
				// through the ItemColor setter, which opens the transaction.
				if (this.ItemColor.Color != value)
				{
					this.ItemColor = new DataColor(value);
				}
			}
		}

		/// <inheritdoc />
		public string DebuggerDisplay => $"{typeof(TableItemRowRangeMarkViewModel).Name} {nameof(this.Key)} : {this.Key.Key} \t {nameof(this.Description)} : {this.Description} {nameof(this.ItemType)} : {this.ItemType}";

		/// <inheritdoc />
		public string Description
		{
			get
			{
				// The data item holds a translation id, so the text shown depends on the current
				// language.
				return TranslationManager.GetTextByGID(this.DataItem.Description);
			}

			set
			{
				// The check compares against the translated text, while the setter stores the
				// passed string as-is in the data item's Description.
				if (this.Description != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.DataItem.Description = value);
				}
			}
		}

		/// <inheritdoc />
		public bool IsEmptyItemPossible
		{
			get
			{
				return this.DataItem.IsEmptyItemPossible;
			}

			set
			{
				if (this.IsEmptyItemPossible != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.DataItem.IsEmptyItemPossible = value);
				}
			}
		}

		/// <inheritdoc />
		public string IndicatorText
		{
			get
			{
				// Row range marks show no indicator text.
				return string.Empty;
			}
		}

		/// <inheritdoc />
		public bool IsFixedValue
		{
			get
			{
				return this.DataItem.IsFixedValue;
			}
		}

		/// <inheritdoc />
		public bool IsGroupHeadValue
		{
			get
			{
				return this.DataItem.IsGroupHeadValue;
			}
		}

		/// <inheritdoc />
		public bool IsGroupItemValue
		{
			get
			{
				return this.DataItem.IsGroupItemValue;
			}
		}

		/// <inheritdoc />
		public bool IsStartElementValue
		{
			get
			{
				return this.DataItem.IsStartElementValue;
			}
		}

		/// <inheritdoc />
		public bool IsSubItem
		{
			get
			{
				return this.DataItem.IsSubItem;
			}
		}

		/// <inheritdoc />
		public DataColor ItemColor
		{
			get
			{
				return this.DataItem.ItemColor;
			}

			set
			{
				if (this.ItemColor != value)
				{
					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.DataItem.ItemColor = value);
				}
			}
		}

		/// <inheritdoc />
		public TableItemRowRangeMarkType ItemType
		{
			get
			{
				return this.DataItem.ItemType;
			}
		}

		/// <inheritdoc />
		public ushort MainIndex
		{
			get
			{
				return this.DataItem.MainIndex;
			}
		}

		/// <inheritdoc />
		public ushort SubIndex
		{
			get
			{
				return this.DataItem.SubIndex;
			}
		}

		/// <inheritdoc />
		public override int CompareTo(object obj)
		{
			if (obj is TableItemRowRangeMarkViewModel model)
			{
				// Orders by key difference: keys 7 and 3 give 4, so the entry with key 7 sorts
				// after the one with key 3.
				return this.Key.Key - model.Key.Key;
			}

			// Any other object uses the base order.
			return base.CompareTo(obj);
		}

		/// <inheritdoc />
		public event System.EventHandler<System.EventArgs<TableItemRefRowRangeMarkProperties>> ItemChanged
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
		public override void OnLanguageChanged()
		{
			// The translated Description text changes with the language, so its notification is
			// raised before the base handling.
			this.OnPropertyChanged(() => this.Description);
			base.OnLanguageChanged();
		}

		/// <inheritdoc />
		public override void Cleanup()
		{
			this.DataItem.TableItemChanged -= this.OnTableItemChanged;
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return this.DebuggerDisplay;
		}

		/// <summary>
		/// Handles the changed event of the table item.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="eventArgs">
		/// The event arguments.
		/// </param>
		private void OnTableItemChanged(object sender, EventArgs<TableItemRefRowRangeMarkProperties> eventArgs)
		{
			// Properties without a case raise no PropertyChanged but are still forwarded below.
			switch (eventArgs.Argument)
			{
				case TableItemRefRowRangeMarkProperties.Key:
					this.OnPropertyChanged(() => this.Key);
					break;
				case TableItemRefRowRangeMarkProperties.IsUsed:
					this.OnPropertyChanged(() => this.IsUsed);
					break;
				case TableItemRefRowRangeMarkProperties.IsUsedForSave:
					this.OnPropertyChanged(() => this.IsUsedForSave);
					break;
				case TableItemRefRowRangeMarkProperties.ItemColor:
					this.OnPropertyChanged(() => this.ItemColor);
					break;	
				case TableItemRefRowRangeMarkProperties.Description:
					this.OnPropertyChanged(() => this.Description);
					break;
				case TableItemRefRowRangeMarkProperties.IsEmptyItemPossible:
					this.OnPropertyChanged(() => this.IsEmptyItemPossible);
					break;
			}
			
			// Forwarding goes to this item's own listeners first, then to the parent, whose event
			// carries this item together with the property.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefRowRangeMarkProperties>(eventArgs.Argument));

			this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefRowRangeMarkProperties>(eventArgs.Argument));
		}
	}
}
