/*
 * Attribute that tags a code element with a fixed HelpTopicId, read back through TopicId.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    public class HelpTopicAttribute : Attribute
    {
        public HelpTopicAttribute(HelpTopicId topicId)
        {
            TopicId = topicId;
        }

        public HelpTopicId TopicId { get; }
    }
}
