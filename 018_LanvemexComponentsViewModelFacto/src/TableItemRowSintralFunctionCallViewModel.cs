/*
 * Wraps one function-call row data item for the UI. Each editable property reads straight from the
 * data item and writes back only a changed value, inside a TransactionManagerHelper.UseTransaction
 * call under TransactionId.UpdateSintralPrintDefinition. The setters never raise notifications
 * themselves. The data item's TableItemChanged event, subscribed in the constructor, is turned
 * into property-change notifications and then forwarded to this item's ItemChanged listeners and
 * to the owning TableRowSintralFunctionCallViewModel. Cleanup detaches that subscription; until
 * then the data item keeps a delegate that points back to this view model.
 */
using System;
using System.Linq.Expressions;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
	[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemRowSintralFunctionCallViewModel : TableItemRefBaseViewModel<TableRowSintralFunctionCallViewModel, ITableItemRefRowSintralFunctionCall>, ITableItemRowSintralFunctionCallViewModel
	{
		/// <summary>
		/// Stores the subscribers of ItemChanged through its add and remove accessors. It fires
		/// only at the end of OnTableItemChanged, carrying the property argument the data item
		/// reported.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		public TableItemRowSintralFunctionCallViewModel(TableRowSintralFunctionCallViewModel parentViewModel, ITableItemRefRowSintralFunctionCall tableDataItem) : base(parentViewModel, tableDataItem)
		{
			// Every setter below relies on this subscription for its notification, because the
			// setters only write to the data item. The handler is removed again only in Cleanup.
			this.DataItem.TableItemChanged += this.OnTableItemChanged;
		}

		public string AdditionalInstruction
		{
			get { return this.DataItem.AdditionalInstruction; }
			set
			{
				// A write of the current value is skipped, so it opens no transaction and causes
				// no change event; every setter in this class follows the same rule.
				if (this.AdditionalInstruction != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.AdditionalInstruction = value);
				}
			}
		}

		/// <summary>
		/// For key 7 this yields the class name, then "Key : 7", a tab and "Description : "
		/// followed by the translated description. ToString returns the same text.
		/// </summary>
		public string DebuggerDisplay => $"{typeof(TableItemRowSintralFunctionCallViewModel).Name} {"Key"} : {this.Key.Key} \t {"Description"} : {this.Description}";

		public bool IsOverwritable
		{
			get { return this.DataItem.IsOverwritable; }
			set
			{
				if (this.IsOverwritable != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.IsOverwritable = value);
				}
			}
		}

		public string Description
		{
			// Returns the text looked up by the stored GID in the current language. That is why
			// OnLanguageChanged re-announces this property.
			get { return TranslationManager.GetTextByGID(this.DataItem.Description); }
			set
			{
				if (this.Description != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.Description = value);
				}
			}
		}

		public SintralExecutionDefinitionType ExecutionDefinition
		{
			get { return this.DataItem.ExecutionDefinition; }
			set
			{
				if (this.ExecutionDefinition != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.ExecutionDefinition = value);
				}
			}
		}

		public string IndicatorText => string.Empty;

		public string InstructionCode
		{
			// The data item stores line breaks and tabs as two-character escape sequences, and the
			// getter turns them into real characters. Stored text of the four characters a,
			// backslash, n, b is shown as three: a, a newline, b.
			get { return this.DataItem.InstructionCode.Replace("\\n", "\n").Replace("\\t", "\t"); }
			set
			{
				if (this.InstructionCode != value)
				{
					// The setter applies the reverse replacement before writing, so the stored
					// form stays escaped while the comparison above works on the decoded text.
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition,
						() => this.DataItem.InstructionCode = value.Replace("\n", "\\n").Replace("\t", "\\t"));
				}
			}
		}

		public DataColor ItemColor
		{
			get { return this.DataItem.ItemColor; }
			set
			{
				if (this.ItemColor != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.ItemColor = value);
				}
			}
		}

		public bool IsFavorite
		{
			get { return this.DataItem.IsFavorite; }
			set
			{
				if (this.IsFavorite != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.IsFavorite = value);
				}
			}
		}

		public string Name
		{
			get { return this.DataItem.Name; }
			set
			{
				if (this.Name != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.Name = value);
				}
			}
		}

		public string Repeat
		{
			get { return this.DataItem.Repeat; }
			set
			{
				if (this.Repeat != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.Repeat = value);
				}
			}
		}

		public ISintralUsedTableKeysData SintralUsedTableKeysData => this.DataItem.SintralUsedTableKeysData;

		public ushort SortIndex
		{
			get { return this.DataItem.SortIndex; }
			set
			{
				if (this.SortIndex != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.SortIndex = value);
				}
			}
		}

		public override System.Int32 CompareTo(object obj)
		{
			if (obj is TableItemRowSintralFunctionCallViewModel compareItem)
			{
				// Orders two rows of this type by the difference of their keys. Keys 5 and 3 give
				// 2, so the first row sorts after the second, and equal keys give 0. Any other
				// object is left to the base comparison.
				return (this.Key.Key - compareItem.Key.Key);
			}
			return base.CompareTo(obj);
		}

		public event System.EventHandler<System.EventArgs<TableItemRefRowSintralFunctionCallProperties>> ItemChanged
		{
			add { this.itemChangedUiWeakEvent.Add(value); }
			remove { this.itemChangedUiWeakEvent.Remove(value); }
		}

		public override void OnLanguageChanged()
		{
			// Description is translated by GID, so its displayed text changes with the language
			// and must be re-announced. The base call then handles inherited members.
			this.OnPropertyChanged(() => this.Description);
			base.OnLanguageChanged();
		}

		public override void Cleanup()
		{
			// Undoes the constructor subscription; afterwards the view model no longer reacts to
			// data changes.
			this.DataItem.TableItemChanged -= this.OnTableItemChanged;
		}

		public override string ToString()
		{
			return this.DebuggerDisplay;
		}

		private void OnTableItemChanged(object sender, EventArgs<TableItemRefRowSintralFunctionCallProperties> eventArgs)
		{
			// Maps each reported data property to the notification for the matching view model
			// property; Key, IsUsed and IsUsedForSave are inherited members. An argument not
			// listed here raises no property notification but is still forwarded below.
			switch (eventArgs.Argument)
			{
				case TableItemRefRowSintralFunctionCallProperties.Key:
					{
						this.OnPropertyChanged(() => this.Key);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.IsUsed:
					{
						this.OnPropertyChanged(() => this.IsUsed);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.IsUsedForSave:
					{
						this.OnPropertyChanged(() => this.IsUsedForSave);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.ItemColor:
					{
						this.OnPropertyChanged(() => this.ItemColor);
						break;
					}

				case TableItemRefRowSintralFunctionCallProperties.Description:
					{
						this.OnPropertyChanged(() => this.Description);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.Name:
					{
						this.OnPropertyChanged(() => this.Name);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.InstructionCode:
					{
						this.OnPropertyChanged(() => this.InstructionCode);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.AdditionalInstruction:
					{
						this.OnPropertyChanged(() => this.AdditionalInstruction);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.Repeat:
					{
						this.OnPropertyChanged(() => this.Repeat);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.ExecutionDefinition:
					{
						this.OnPropertyChanged(() => this.ExecutionDefinition);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.SortIndex:
					{
						this.OnPropertyChanged(() => this.SortIndex);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.IsFavorite:
					{
						this.OnPropertyChanged(() => this.IsFavorite);
						break;
					}
				case TableItemRefRowSintralFunctionCallProperties.IsOverwritable:
					{
						this.OnPropertyChanged(() => this.IsOverwritable);
						break;
					}
			}

			// Forwarding follows the property notifications: first to listeners on this item, then
			// to the parent table. The parent re-raises the event with this item attached, so
			// table-level listeners know which row changed.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefRowSintralFunctionCallProperties>(eventArgs.Argument));
			this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefRowSintralFunctionCallProperties>(eventArgs.Argument));
		}
	}
}
