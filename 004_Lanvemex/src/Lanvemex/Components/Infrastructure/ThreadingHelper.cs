/*
 * Runs a callback on the WPF UI thread through MvvmLight's DispatcherHelper. Calls made on the UI
 * thread, or made before a UI dispatcher exists, run at once on the calling thread. Calls from
 * other threads are queued asynchronously, and the caller does not wait for them.
 */
using System;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;

namespace Lanvemex.Components.Infrastructure
{
    public static class ThreadingHelper
    {
        #region Public Methods and Operators
        /// <summary>
        /// Extension form that lets any Action be sent with action.InvokeToUiThread().
        /// </summary>
        [ThreadSafe]
        public static void InvokeToUiThread(this Action action)
        {

            SyncToUiThread(action);
        }
        [ThreadSafe]
        public static void InvokeToUiThread<T>(this Func<T> func)
        {

            Func<T> function = func;
            SyncToUiThread(function);
        }

        [ThreadSafe]
        public static void SyncToUiThread<T>(Func<T> func)
        {
            Dispatcher uiDispatcher = DispatcherHelper.UIDispatcher;
            // A null UIDispatcher means DispatcherHelper has no dispatcher yet, so the function
            // runs inline. Its result is computed but discarded in both paths.
            if (uiDispatcher == null || uiDispatcher.CheckAccess())
            {
                T result = func();
                return;
            }
            // BeginInvoke at Send, the highest priority, queues the work and returns at once.
            // Exceptions thrown by func therefore surface on the UI thread, not to this caller.
            DispatcherOperation dispatcherOperation = uiDispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() => func()));
        }

        [ThreadSafe]
        public static void SyncToUiThread(Action action)
        {
            Dispatcher uiDispatcher = DispatcherHelper.UIDispatcher;
            if (uiDispatcher == null || uiDispatcher.CheckAccess())
            {
                action();
                return;
            }
            DispatcherOperation dispatcherOperation = uiDispatcher.BeginInvoke(DispatcherPriority.Send, action);
        }
        #endregion Public Methods and Operators
    }
}
