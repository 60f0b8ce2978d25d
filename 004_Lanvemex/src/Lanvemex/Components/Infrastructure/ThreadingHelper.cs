using System;
using System.Windows.Threading;

namespace Lanvemex.Components.Infrastructure
{
    public static class ThreadingHelper
    {
        #region Public Methods and Operators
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
            if (Dispatcher.CurrentDispatcher == null || Dispatcher.CurrentDispatcher.CheckAccess())
            {
                T result = func();
                return;
            }
            DispatcherOperation dispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() => func()));
        }

        [ThreadSafe]
        public static void SyncToUiThread(Action action)
        {
            if (Dispatcher.CurrentDispatcher == null || Dispatcher.CurrentDispatcher.CheckAccess())
            {
                action();
                return;
            }
            DispatcherOperation dispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Send, action);
        }
        #endregion Public Methods and Operators
    }
}
