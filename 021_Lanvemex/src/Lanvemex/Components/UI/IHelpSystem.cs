/*
 * Contract for opening help: a local-install check, the start page, a topic, or help for an
 * evidence message.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI {
    public interface IHelpSystem
    {
        bool IsLocalHelpInstalled { get; }
        void ShowHelp();
        void ShowTopic(HelpTopicId topicId);
        void ShowMessageHelp(IEvidenceMessageBase message);
    }
}
