using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// Event-aggregator message telling that a shape element of a single shape changed (the anchor
    /// points dialog rebuilds its element and line lists on it). Carries no data.
    /// </summary>
    public sealed class ShapeElementChangedMessage : IEventAggregatorMessage
    {
    }
}
