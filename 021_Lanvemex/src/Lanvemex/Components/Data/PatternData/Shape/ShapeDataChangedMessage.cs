using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// Event-aggregator message raised when a shape's sizes, pattern elements, knitting elements or
    /// metadata change.
    /// </summary>
    public sealed class ShapeDataChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// What Value carries depends on Kind: the size, the element or the metadata property.
        /// </summary>
        internal ShapeDataChangedMessage(IShapeData shapeData, ShapeDataChangedMessage.ChangeKind kind, object value = null)
        {
            this.ShapeData = shapeData;
            this.Kind = kind;
            this.Value = value;
        }

        public ShapeDataChangedMessage.ChangeKind Kind { get; private set; }

        public IShapeData ShapeData { get; private set; }

        public object Value { get; private set; }

        /// <summary>
        /// Each message carries a single kind; this enum is not a flags set.
        /// </summary>
        public enum ChangeKind
        {
            ShapeSizeAdded,

            ShapeSizeRemoved,

            PatternElementAdded,

            PatternElementRemoved,

            KnittingElementAdded,

            KnittingElementRemoved,

            MetaDataChange
        }
    }
}
