using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Grading
{
    /// <summary>
    /// Tells the subscribers that a grading property changed: which grading properties, which
    /// property and its new value.
    /// </summary>
    public sealed class GradingPropertiesChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// The grading properties whose change is told.
        /// </summary>
        public enum ChangeKind
        {
            userInputUnit,
            isHandKnittingMethod,
            steppingLogic,
        }

        public GradingPropertiesChangedMessage(IGradingPropertiesData sender, ChangeKind kind, object value)
        {
            Sender = sender;
            Kind = kind;
            Value = value;
        }

        public IGradingPropertiesData Sender { get; }

        public ChangeKind Kind { get; }

        public object Value { get; }
    }
}
