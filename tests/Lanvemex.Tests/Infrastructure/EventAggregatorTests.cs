/*
 * Tests subscribe and unsubscribe on EventAggregator. Messages are delivered through a local
 * Publish, which reaches the aggregator's private native entry point by reflection. A message is
 * pinned by a GCHandle and passed with its message id and type id. When that call returns zero,
 * ExecuteProxy runs to deliver it, and then every handle the native side gives back is freed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class EventAggregatorTests
    {
        /// <summary>
        /// Handle is implemented explicitly, so it is reached only through the interface; it
        /// records each delivered value in arrival order.
        /// </summary>
        public class CoinSubscriber : IEventAggregatorConsumer<CoinChangedMessage>
        {
            public readonly List<int> Values = new List<int>();

            void IEventAggregatorConsumer<CoinChangedMessage>.Handle(CoinChangedMessage message)
            {
                Values.Add(message.Value);
            }
        }

        // EventAggregator.Publish needs WPF's Application, which Mono lacks: this makes Publish's native
        // call, runs ExecuteProxy as Publish's dispatcher would and frees the delivered messages as Publish does.
        private static void Publish(IEventAggregatorMessage message)
        {
            MethodInfo native = typeof(EventAggregator).GetMethod("Lanvemex_Components_Infrastructure_EventAggFunc",
                                                                  BindingFlags.NonPublic | BindingFlags.Static);
            // The native side holds only this pointer; the handle keeps the message alive until
            // the loop below frees it.
            IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(message));
            long messageTypeId = EventAggregator.GetUniqueId(message.GetType(), true);
            // A zero return is taken as the signal to run ExecuteProxy now.
            if ((IntPtr)native.Invoke(null, new object[] { handle, message.MsgId, messageTypeId }) == IntPtr.Zero)
                EventAggregator.ExecuteProxy();

            IntPtr delivered;
            // A call with a zero handle and ids of −1 hands back a delivered handle each time,
            // until it returns zero; each handle is freed once.
            while ((delivered = (IntPtr)native.Invoke(null, new object[] { IntPtr.Zero, -1L, -1L })) != IntPtr.Zero)
                GCHandle.FromIntPtr(delivered).Free();
        }

        [Fact]
        public void SubscriberGetsPublishedMessagesUntilItUnsubscribes()
        {
            var subscriber = new CoinSubscriber();
            EventAggregator.Subscribe(subscriber);
            Publish(new CoinChangedMessage(3));
            EventAggregator.Unsubscribe(subscriber);
            Publish(new CoinChangedMessage(4));

            // The second message is published after Unsubscribe, so only 3 is recorded.
            Assert.Equal(new[] { 3 }, subscriber.Values);
        }
    }
}
