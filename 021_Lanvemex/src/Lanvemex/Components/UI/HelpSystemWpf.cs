/*
 * Implements IHelpSystem by publishing an ActivateHelpMessage on the event aggregator rather than
 * opening help directly. The Show methods differ only in the payload, and each passes
 * Program.IsUnderTest and the DITStartPageNotFound error id. The local-install check is delegated
 * to HelpUri.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    internal class HelpSystemWpf : IHelpSystem
    {
        public bool IsLocalHelpInstalled => HelpUri.IsLocalHelpInstalled();

        public void ShowHelp()
        {
            EventAggregator.Publish(new ActivateHelpMessage(), Program.IsUnderTest, LanvemexErrorIds.DITStartPageNotFound);
        }

        public void ShowTopic(HelpTopicId topicId)
        {
            EventAggregator.Publish(new ActivateHelpMessage(topicId), Program.IsUnderTest, LanvemexErrorIds.DITStartPageNotFound);
        }

        public void ShowMessageHelp(IEvidenceMessageBase message)
        {
            EventAggregator.Publish(new ActivateHelpMessage(message), Program.IsUnderTest, LanvemexErrorIds.DITStartPageNotFound);
        }
    }
}
