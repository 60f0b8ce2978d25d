/*
 * Carries a shape element change through the event aggregator. It pairs the changed element with
 * which of its values changed and a property kind. The constructor sets all three once and the
 * setters are private, so a receiver sees the message exactly as it was sent.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// Event-aggregator message raised when a shape element changes a value.
    /// </summary>
    public sealed class ShapeElementChangedMessage : IEventAggregatorMessage
    {
        public ShapeElementChangedMessage(IShapeElement shapeElement, ShapeElementChangedMessage.ChangeKind kind, ShapeElementChangedMessage.PropertyKind property)
        {
            this.ShapeElement = shapeElement;
            this.Kind = kind;
            this.Property = property;
        }

        public ShapeElementChangedMessage.ChangeKind Kind { get; private set; }

        public ShapeElementChangedMessage.PropertyKind Property { get; private set; }

        public IShapeElement ShapeElement { get; private set; }

        public enum ChangeKind
        {
            Key,
            Type,
            Mirror,
            Raster,
            StepWidth,
            StepHeight,
            IsNotCurveBindOff,
            RibWidth,
            ZIndex,
            StartRowHeight,
        }

        public enum PropertyKind
        {
            Normal,
        }
    }
}
