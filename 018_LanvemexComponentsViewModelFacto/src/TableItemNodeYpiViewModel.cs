/*
 * Presents one yPi node of a YPI item reference to the UI as decimal values. The data node stores
 * these as scaled integers: engaging widths as hundredths in a short, and height offsets as tenths
 * in an sbyte. Getters divide the stored value back down. Setters round, cast and write through
 * TransactionManagerHelper under the UpdateItemRefProperties transaction. Changes reported by the
 * data node come back through OnNodeChanged, which raises PropertyChanged for the affected
 * property and then re-fires the change on this view model's weak NodeChanged event. The
 * constructor attaches that handler and Cleanup detaches it.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	using System;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;

	using TableItemRefNodeYpiProperties = Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeYpiProperties;

	/// <summary>
	/// View model for a yPi node item reference.
	/// </summary>
	public class TableItemNodeYpiViewModel : 
		TableItemNodeBaseViewModel<ITableItemRefNodeYpi>, 
		ITableItemNodeYpiViewModel
	{
		/// <summary>
		/// The UiWeakEventHandler for notifying about parameter item changes.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		public TableItemNodeYpiViewModel(TableItemYpiViewModel parentViewModel, ITableItemRefNodeYpi node) : base(node)
		{
			this.ParentViewModel = parentViewModel;

			// The data node keeps this subscription until Cleanup removes it.
			this.NodeItem.NodeChanged += OnNodeChanged;
		}

		/// <inheritdoc />
		public double? EngagingWidthLeft
		{
			get
			{
				var node = this.NodeItem.EngagingWidthLeft;
				if (node == null)
				{
					return null;
				}

				// Stored hundredths become the displayed value, e.g. 123 gives 1.23.
				return node.GetValueOrDefault() / 100d;
			}

			set
			{
				// The comparison uses the scaled getter value, so assigning the value already
				// shown opens no transaction.
				if (this.EngagingWidthLeft != value)
				{
					short? newValue = null;
					if (value != null)
					{
						// Math.Round uses its default midpoint rounding to even: 1.234 gives
						// 123.4, which rounds to 123, and 0.125 gives 12.5, which rounds to 12. A
						// short of hundredths covers -327.68 through 327.67.
						newValue = (short)Math.Round(value.Value * 100d);
					}

					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.NodeItem.EngagingWidthLeft = newValue);
				}
			}
		}

		/// <inheritdoc />
		public double? EngagingWidthRight
		{
			get
			{
				var node = this.NodeItem.EngagingWidthRight;
				if (node == null)
				{
					return null;
				}

				return node.GetValueOrDefault() / 100d;
			}

			set
			{
				if (this.EngagingWidthRight != value)
				{
					short? newValue = null;
					if (value != null)
					{
						newValue = (short)Math.Round(value.Value * 100d);
					}

					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.NodeItem.EngagingWidthRight = newValue);
				}
			}
		}

		/// <inheritdoc />
		public double? HeightOffsetToLeft
		{
			get
			{
				var node = this.NodeItem.HeightOffsetToLeft;
				if (node == null)
				{
					return null;
				}

				// Stored tenths are scaled back, e.g. -15 gives -1.5.
				return node.GetValueOrDefault() / 10d;
			}

			set
			{
				if (this.HeightOffsetToLeft != value)
				{
					sbyte? newValue = null;
					if (value != null)
					{
						// An sbyte of tenths covers -12.8 through 12.7; for example, 1.26 becomes
						// 12.6, which rounds to 13.
						newValue = (sbyte)Math.Round(value.Value * 10d);
					}

					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.NodeItem.HeightOffsetToLeft = newValue);
				}
			}
		}

		/// <inheritdoc />
		public double? HeightOffsetToRight
		{
			get
			{
				var node = this.NodeItem.HeightOffsetToRight;
				if (node == null)
				{
					return null;
				}

				return node.GetValueOrDefault() / 10d;
			}

			set
			{
				if (this.HeightOffsetToRight != value)
				{
					sbyte? newValue = null;
					if (value != null)
					{
						newValue = (sbyte)Math.Round(value.Value * 10d);
					}

					TransactionManagerHelper.UseTransaction(TransactionId.UpdateItemRefProperties, () => this.NodeItem.HeightOffsetToRight = newValue);
				}
			}
		}

		/// <inheritdoc />
		public TableItemYpiViewModel ParentViewModel { get; }

		/// <inheritdoc />
		public event EventHandler<EventArgs<TableItemRefNodeYpiProperties>> NodeChanged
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
			this.NodeItem.NodeChanged -= OnNodeChanged;
		}

		private void OnNodeChanged(object sender, EventArgs<TableItemRefNodeYpiProperties> e)
		{
			switch (e.Argument)
			{
				case TableItemRefNodeYpiProperties.Description:
					this.OnPropertyChanged(() => this.Description);
					break;

				case TableItemRefNodeYpiProperties.EngagingWidthLeft:
					this.OnPropertyChanged(() => this.EngagingWidthLeft);
					break;

				case TableItemRefNodeYpiProperties.EngagingWidthRight:
					this.OnPropertyChanged(() => this.EngagingWidthRight);
					break;

				case TableItemRefNodeYpiProperties.HeightOffsetToLeft:
					this.OnPropertyChanged(() => this.HeightOffsetToLeft);
					break;

				case TableItemRefNodeYpiProperties.HeightOffsetToRight:
					this.OnPropertyChanged(() => this.HeightOffsetToRight);
					break;

				default:
					// Any property value without a case here throws, so a new node property needs
					// its own case.
					throw new ArgumentOutOfRangeException();
			}

			// Listeners of this view model hear about the change only after its PropertyChanged
			// notification, and receive the same property value.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeYpiProperties>(e.Argument));
		}
	}
}
