/*
 * Singleton help contract: general help, a topic chosen by HelpTopicId, help for an evidence
 * message, and a local-install flag.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    [Guid("4B8EFA6E-73F7-44E0-991D-226DFCE5724E")]
    [Singleton]
    public interface IHelpSystem
    {
        void ShowHelp();
        void ShowTopic(HelpTopicId topicId);
        void ShowMessageHelp(IEvidenceMessageBase message);
        bool IsLocalHelpInstalled { get; }
    }
}
