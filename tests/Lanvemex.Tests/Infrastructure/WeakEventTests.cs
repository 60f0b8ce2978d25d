/*
 * Checks WeakEvent and UiWeakEvent. Listeners get the fired argument until they are removed, and a
 * UI event fired on the thread it was created on runs on that thread. A static listener is never
 * called. Instance handlers record the text with the current thread id, so a test can tell which
 * thread a call ran on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class WeakEventTests
    {
        private readonly List<string> calls = new List<string>();

        /// <summary>
        /// Static, so it is not reset between tests; only the static-listener test reads it.
        /// </summary>
        private static int staticCalls;

        private void OnFired(string text) => calls.Add(text + "@" + Thread.CurrentThread.ManagedThreadId);

        private static void OnFiredStatic(string text) => staticCalls++;

        [Fact]
        public void ListenersRunWithTheFiredArgumentsUntilRemoved()
        {
            var weakEvent = new WeakEvent();
            // The delegate is kept in a variable, so Remove gets the same instance that Add got.
            Action<string> handler = OnFired;
            weakEvent.Add(handler);

            weakEvent.FireEvent("first");
            weakEvent.Remove(handler);
            weakEvent.FireEvent("second");

            Assert.Equal(new[] { "first@" + Thread.CurrentThread.ManagedThreadId }, calls.ToArray());
        }

        [Fact]
        public void UiEventRunsOnTheCallingThreadWhenItOwnsTheDispatcher()
        {
            var uiEvent = new UiWeakEvent("Changed");
            uiEvent.Add(OnFired);

            uiEvent.FireEvent("now");

            Assert.Equal(new[] { "now@" + Thread.CurrentThread.ManagedThreadId }, calls.ToArray());
        }

        [Fact]
        public void StaticListenersHaveNoTargetToHoldAndAreDropped()
        {
            var weakEvent = new WeakEvent();
            weakEvent.Add(OnFiredStatic);

            weakEvent.FireEvent("lost");

            // The static handler never ran, so the count stays zero.
            Assert.Equal(0, staticCalls);
        }
    }
}
