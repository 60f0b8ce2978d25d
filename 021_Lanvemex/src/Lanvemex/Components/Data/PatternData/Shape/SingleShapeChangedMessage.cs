using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// Event-aggregator message raised when a single shape changes a value or its shape elements.
    /// </summary>
    public sealed class SingleShapeChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// What Value carries depends on Kind: the new value, the metadata argument or the shape element.
        /// </summary>
        public SingleShapeChangedMessage(ISingleShape singleShape, SingleShapeChangedMessage.ChangeKind kind, object value)
        {
            this.SingleShape = singleShape;
            this.Kind = kind;
            this.Value = value;
        }

        public SingleShapeChangedMessage.ChangeKind Kind { get; private set; }

        public ISingleShape SingleShape { get; private set; }

        public object Value { get; private set; }

        public enum ChangeKind
        {
            IsUsedChanged,

            DimensionChanged,

            ShapeInputTypeChanged,

            ShapeInputUnitChanged,

            DistanceLeftRightChanged,

            IsStartInPatternChanged,

            MetaDataChanged,

            ShapeElementsCollectionChanged
        }
    }
}
