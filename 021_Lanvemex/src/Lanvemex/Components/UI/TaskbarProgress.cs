using System.Threading.Tasks;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Taskbar progress class using Microsoft library.
    /// </summary>
    public static class TaskbarProgress
    {
        #region Methods

        /// <summary>
        /// Sets the taskbar progress indeterminate.
        /// </summary>
        public static void SetTaskbarProgressIndeterminate()
        {
            // Runs on a thread-pool task and returns at once, so it may finish after a later
            // StopTaskbarProgress call.
            Task.Factory.StartNew(() =>
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Indeterminate));
        }

        /// <summary>
        /// Stops the taskbar progress.
        /// </summary>
        public static void StopTaskbarProgress()
        {
            // Runs synchronously on the caller's thread, unlike the start method.
            TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
        }

        #endregion Methods
    }
}
