/*
 * Carries a help request over the event aggregator: no payload for the start page, a help topic
 * id, or an evidence message. Each constructor sets at most one payload.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI {
    public class ActivateHelpMessage : IEventAggregatorMessage {
        public ActivateHelpMessage()
        {
        }

        public ActivateHelpMessage(HelpTopicId id)
        {
            TopicId = id;
        }

        public ActivateHelpMessage(IEvidenceMessageBase msg)
        {
            EvidenceMessage = msg;
        }

        public HelpTopicId? TopicId { get; private set; }

        public IEvidenceMessageBase EvidenceMessage { get; private set; }
    }
}
