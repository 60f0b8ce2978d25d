/*
 * Carries a grading data change through the event aggregator. The constructor sets the grading
 * data, the change kind and the new value once, and the private setters keep them fixed after
 * that. Receivers read Value as an object and cast it according to Kind.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Grading
{
    /// <summary>
    /// Event-aggregator message raised when a grading data value changes.
    /// </summary>
    public sealed class GradingDataChangedMessage : IEventAggregatorMessage
    {
        public GradingDataChangedMessage(IGradingData gradingData, GradingDataChangedMessage.ChangeKind kind, object value)
        {
            this.GradingData = gradingData;
            this.Kind = kind;
            this.Value = value;
        }

        public GradingDataChangedMessage.ChangeKind Kind { get; private set; }

        public IGradingData GradingData { get; private set; }

        public object Value { get; private set; }

        public enum ChangeKind
        {
            SelectedShapeSizeIdChanged,
        }
    }
}
