using System;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Names the message type that the data behind the marked interface sends when it changes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class EventMessageProviderAttribute : Attribute
    {
        /// <summary>
        /// Marks an interface with the message type it provides. Nothing reads the type back.
        /// </summary>
        public EventMessageProviderAttribute(Type messageType)
        {
        }
    }
}
