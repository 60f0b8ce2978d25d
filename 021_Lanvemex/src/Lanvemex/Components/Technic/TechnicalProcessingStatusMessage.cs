using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// Reports status changes of a technical processing to the outside world via the event aggregator.
    /// </summary>
    public sealed class TechnicalProcessingStatusMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// IsFailed stays null unless the caller states a result, e.g. when processing has only
        /// started.
        /// </summary>
        public TechnicalProcessingStatusMessage(ITechnicalProcessing technicalProcessing, Status statusInfo, bool? isFailed = null)
        {
          TechnicalProcessing = technicalProcessing;
          StatusInfo = statusInfo;
          IsFailed = isFailed;
        }

        public ITechnicalProcessing TechnicalProcessing { get; private set; }
        public Status StatusInfo { get; private set; }
        public bool? IsFailed { get; private set; }

        public enum Status
        {
          Started,
          Completed
        }
    }
}
