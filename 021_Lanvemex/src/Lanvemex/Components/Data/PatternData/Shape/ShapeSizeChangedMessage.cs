using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// Event-aggregator message raised when a shape size changes a value or gains or loses a single
    /// shape.
    /// </summary>
    public sealed class ShapeSizeChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// What Value carries depends on Kind: the new value, or the single shape added or removed.
        /// </summary>
        public ShapeSizeChangedMessage(IShapeSize size, ShapeSizeChangedMessage.ChangeKind kind, object value)
        {
            this.Size = size;
            this.Kind = kind;
            this.Value = value;
        }

        public ShapeSizeChangedMessage.ChangeKind Kind { get; private set; }

        public IShapeSize Size { get; private set; }

        public object Value { get; private set; }

        public enum ChangeKind
        {
            Name,

            IsBase,

            Description,

            Id,

            Add,

            Remove,

            Removed
        }
    }
}
