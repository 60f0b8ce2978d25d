/*
 * Carries a RemoteActionKind through the event aggregator as a message. The kind is set once in
 * the constructor, and the private setter keeps it fixed afterwards.
 */
namespace Lanvemex.Components.UI
{
    using Infrastructure;

    public class RemoteActionMessage : IEventAggregatorMessage
    {
        private Lanvemex.Components.Infrastructure.RemoteActionKind actionKind;

        public RemoteActionMessage(Lanvemex.Components.Infrastructure.RemoteActionKind action)
        {
            this.ActionKind = action;
        }

        public Lanvemex.Components.Infrastructure.RemoteActionKind ActionKind
        {
            get => 
                this.actionKind;
            private set => 
                this.actionKind = value;
        }
    }
}
