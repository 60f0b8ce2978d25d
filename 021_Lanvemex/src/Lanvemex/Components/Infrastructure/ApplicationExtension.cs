using System;
using System.Windows;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Work handed to the application's UI thread.
    /// </summary>
    public static class ApplicationExtension
    {
        /// <summary>
        /// Runs the action on the application's dispatcher and waits for it.
        /// </summary>
        public static void InvokeAction(this Application application, Action action)
        {
            application.Dispatcher.Invoke(action);
        }
    }
}
