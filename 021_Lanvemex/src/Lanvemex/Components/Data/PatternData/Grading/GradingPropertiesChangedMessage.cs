using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Grading
{
    /// <summary>
    /// Event-aggregator message raised when a grading property that the views follow changes. The
    /// tree declares it nowhere: written from GradingPropertiesData, which publishes it, as
    /// ShapeDataChangedMessage is for the shape data.
    /// </summary>
    public sealed class GradingPropertiesChangedMessage : IEventAggregatorMessage
    {
        public GradingPropertiesChangedMessage(IGradingPropertiesData properties, GradingPropertiesChangedMessage.ChangeKind kind, object value)
        {
            this.Properties = properties;
            this.Kind = kind;
            this.Value = value;
        }

        public GradingPropertiesChangedMessage.ChangeKind Kind { get; private set; }

        public IGradingPropertiesData Properties { get; private set; }

        public object Value { get; private set; }

        public enum ChangeKind
        {
            userInputUnit,

            isHandKnittingMethod,

            steppingLogic,
        }
    }
}
