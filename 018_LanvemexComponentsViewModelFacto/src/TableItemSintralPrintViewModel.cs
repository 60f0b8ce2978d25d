/*
 * Presents one print-definition data item to the UI. Getters read the data item, and setters write
 * only changed values inside an UpdateSintralPrintDefinition transaction. The data item's
 * TableItemChanged event is turned into property notifications and then passed to this item's
 * ItemChanged listeners and to the owning TableSintralPrintViewModel. On top of the stored
 * DataColor the class exposes a plain Color, and it resolves the stored execution definition to an
 * entry of the factory's execution-definition list. Cleanup detaches the data-item subscription
 * made in the constructor.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
	[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
	public class TableItemSintralPrintViewModel : TableItemRefBaseViewModel<TableSintralPrintViewModel, ITableItemRefSintralPrint>, ITableItemSintralPrintViewModel
	{
		/// <summary>
		/// Stores the ItemChanged subscribers; it is fired only from OnTableItemChanged, after the
		/// property notifications.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		public TableItemSintralPrintViewModel(TableSintralPrintViewModel parentViewModel, ITableItemRefSintralPrint tableDataItem) : base(parentViewModel, tableDataItem)
		{
			// The setters raise no notifications themselves; they all arrive through this handler,
			// which stays attached until Cleanup.
			this.DataItem.TableItemChanged += this.OnTableItemChanged;
		}

		public string IndicatorText => string.Empty;

		public Color Color
		{
			// Converts between the WPF Color and the stored DataColor. The setter routes through
			// ItemColor, so a Color change is written in the same transaction as a direct
			// ItemColor edit. A Color equal to the current one writes nothing.
			get { return this.ItemColor.Color; }
			set
			{
				if (this.ItemColor.Color != value)
				{
					this.ItemColor = new DataColor(value);
				}
			}
		}

		public string Command
		{
			get { return this.DataItem.Command; }
			set
			{
				if (this.Command != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.Command = value);
				}
			}
		}

		/// <summary>
		/// For key 4 this gives the class name, "Key : 4", a tab and the translated description;
		/// ToString returns the same text.
		/// </summary>
		public string DebuggerDisplay => $"{typeof(TableItemSintralPrintViewModel).Name} {"Key"} : {this.Key.Key} \t {"Description"} : {this.Description}";

		public string Description
		{
			// Shows the text for the stored GID in the current language, so OnLanguageChanged
			// re-announces it.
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
				// Writes of the current value are skipped, so no transaction or change event
				// results; all setters here share this rule.
				if (this.ExecutionDefinition != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.ExecutionDefinition = value);
				}
			}
		}

		public ISintralExecutionDefinitionTypeItemViewModel ExecutionDefinitionViewModel
		{
			get
			{
				// Finds the list entry whose Value equals the stored ExecutionDefinition.
				// FirstOrDefault yields null when no entry matches, and the lookup runs again on
				// every read.
				return (ViewModel.Factory.GetSintralExecutionDefinitionTypeViewModel().Items.FirstOrDefault(
					itm => itm.Value == this.ExecutionDefinition));
			}
		}

		public string Instruction
		{
			get
			{
				return this.DataItem.Instruction;
			}
			set
			{
				if (this.Instruction != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.Instruction = value);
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
			if (obj is TableItemSintralPrintViewModel compareItem)
			{
				// Orders two items of this type by key difference. Keys 2 and 9 give -7, so the
				// first item sorts before the second. Other objects go to the base comparison.
				return (this.Key.Key - compareItem.Key.Key);
			}
			return base.CompareTo(obj);
		}

		public event System.EventHandler<System.EventArgs<TableItemRefSintralPrintProperties>> ItemChanged
		{
			add { this.itemChangedUiWeakEvent.Add(value); }
			remove { this.itemChangedUiWeakEvent.Remove(value); }
		}

		public override void OnLanguageChanged()
		{
			// The Description text depends on the language, so it is re-announced before the base
			// handles inherited members.
			this.OnPropertyChanged(() => this.Description);
			base.OnLanguageChanged();
		}

		public override void Cleanup()
		{
			// Detaches the handler added in the constructor, after which data changes no longer
			// reach this view model.
			this.DataItem.TableItemChanged -= this.OnTableItemChanged;
		}

		public override string ToString()
		{
			return this.DebuggerDisplay;
		}

		private void OnTableItemChanged(object sender, EventArgs<TableItemRefSintralPrintProperties> eventArgs)
		{
			// Maps each reported data property to its view model notification. An argument with no
			// case here is still forwarded below.
			switch (eventArgs.Argument)
			{
				case TableItemRefSintralPrintProperties.Key:
					{
						this.OnPropertyChanged(() => this.Key);
						break;
					}
				case TableItemRefSintralPrintProperties.IsUsed:
					{
						this.OnPropertyChanged(() => this.IsUsed);
						break;
					}
				case TableItemRefSintralPrintProperties.IsUsedForSave:
					{
						this.OnPropertyChanged(() => this.IsUsedForSave);
						break;
					}
				case TableItemRefSintralPrintProperties.ItemColor:
					{
						this.OnPropertyChanged(() => this.ItemColor);
						// Color is derived from ItemColor, so both are announced when the stored
						// color changes.
						this.OnPropertyChanged(() => this.Color);
						break;
					}

				case TableItemRefSintralPrintProperties.SortIndex:
					{
						this.OnPropertyChanged(() => this.SortIndex);
						break;
					}
				case TableItemRefSintralPrintProperties.Description:
					{
						this.OnPropertyChanged(() => this.Description);
						break;
					}
				case TableItemRefSintralPrintProperties.Instruction:
					{
						this.OnPropertyChanged(() => this.Instruction);
						break;
					}
				case TableItemRefSintralPrintProperties.Command:
					{
						this.OnPropertyChanged(() => this.Command);
						break;
					}

				case TableItemRefSintralPrintProperties.ExecutionDefinition:
					{
						this.OnPropertyChanged(() => this.ExecutionDefinition);
						break;
					}

				case TableItemRefSintralPrintProperties.IsFavorite:
					{
						this.OnPropertyChanged(() => this.IsFavorite);
						break;
					}
				case TableItemRefSintralPrintProperties.IsOverwritable:
					{
						this.OnPropertyChanged(() => this.IsOverwritable);
						break;
					}
			}

			// Item listeners hear the change first, then the parent table re-raises it with this
			// item attached.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefSintralPrintProperties>(eventArgs.Argument));
			this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefSintralPrintProperties>(eventArgs.Argument));
		}

		public bool IsFavorite
		{
			get { return this.DataItem.IsFavorite; }
			set
			{
				// Setting the same value opens no transaction; the data item's event then reports
				// the change back through OnTableItemChanged.
				if (this.IsFavorite != value)
				{
					TransactionManagerHelper.UseTransaction(
						TransactionId.UpdateSintralPrintDefinition, () => this.DataItem.IsFavorite = value);
				}
			}
		}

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
	}
}
