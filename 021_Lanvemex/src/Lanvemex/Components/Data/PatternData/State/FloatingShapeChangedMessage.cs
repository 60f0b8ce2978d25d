/*
 * Immutable event-aggregator message describing one change to a floating form item: the kind of
 * change, the transaction it belongs to and an optional extra value. Setters are private and the
 * constructor is internal, so only code in this assembly creates these messages.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public sealed class FloatingShapeChangedMessage : Lanvemex.Components.Infrastructure.IEventAggregatorMessage
	{
		public enum ChangeKind
		{
			FloatingShapeAdded,
			PositionChanged,
			RasteringChanged,
			FloatingShapeRemoved,
			FloatingShapeChanged,
			FloatingShapeRearraenged
		}

		private ChangeKind kind;

		private System.Enum transactionId;

		private IFloatingFormItem floatingFormItem;

		private object value;

		public ChangeKind Kind
		{
			get
			{
				return kind;
			}
			private set
			{
				kind = value;
			}
		}

		public System.Enum TransactionId
		{
			get
			{
				return transactionId;
			}
			private set
			{
				transactionId = value;
			}
		}

		public IFloatingFormItem FloatingFormItem
		{
			get
			{
				return floatingFormItem;
			}
			private set
			{
				floatingFormItem = value;
			}
		}

		public object Value
		{
			get
			{
				return value;
			}
			private set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// value defaults to null and is stored as an object, with no check against kind.
		/// </summary>
		internal FloatingShapeChangedMessage(IFloatingFormItem changedItem, ChangeKind kind, System.Enum transactionId, object value = null)
		{
			this.Kind = kind;
			this.FloatingFormItem = changedItem;
			this.Value = value;
			TransactionId = transactionId;
		}
	}
}
