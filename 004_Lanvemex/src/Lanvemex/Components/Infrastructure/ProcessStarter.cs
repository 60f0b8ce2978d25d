/*
 * Launches external programs through StartProcess, mostly fire-and-forget with the returned
 * Process discarded. A few methods wait: the log viewer until it is idle for input, the updater
 * and the smartcard check until they exit. Those turn the outcome into a bool or an exit code. The
 * Task-returning methods have already completed when they return.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Melnoro process commander.
    /// </summary>
    /// <remarks>A mechanism to trigger melnoro application processes where no callback/feedback or IPC is required.</remarks>
    public static partial class ProcessStarter
    {
        public static void StartLanvemexApp()
        {
            Process id;
            id = StartProcess(AppConfig.MelnoroAppNameExt, null);
        }

        public static void StartLanvemexApp(string arguments)
        {
            Process id;
            id = StartProcess(AppConfig.MelnoroAppNameExt, arguments);
        }

        public static void StartWindowsExplorer(string arguments)
        {
            Process id;
            id = StartProcess("Explorer.exe", arguments);
        }

        public static void StartKeExplorer()
        {
            StartKeExplorer(null);
        }

        public static void StartKeExplorer(string arguments)
        {
            // Runs the start synchronously on the UI dispatcher thread, so the caller waits until
            // StartProcess has returned.
            object ret = Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate ()
            {
                var id = StartProcess(AppConfig.KeExplorerAppName, arguments);
            }));
        }

        public static void StartSintralEditor(string arguments)
        {
            Process id;
            id = StartProcess(AppConfig.SintralEditorAppName, arguments);
        }

        public static bool StartLogViewer()
        {
            Process id;
            // The path is the service folder and the program name joined with a backslash; the
            // fixed argument is passed as is.
            id = StartProcess($"{AppConfig.ServiceLanvemexPathName}{@"\"}{AppConfig.LogViewerAppName}",
                              @"SINTRALLOGVIEWER");
            if (id != null)
            {
                // Waits until the started program's message loop is idle before reporting success.
                bool ret = id.WaitForInputIdle();
                Log.GetLogger();
                return true;
            }

            return false;
        }

        public static void StartImageImportTool()
        {
            Process id;
            id = StartProcess(AppConfig.ImageImportPath);
        }

        public static void StartBrowser(string url)
        {
            try
            {
                Process id = new Process();
                id.StartInfo.FileName = url;
                // Shell execution lets the system open the URL with the program registered for it;
                // any failure is swallowed, so the caller gets no signal.
                id.StartInfo.UseShellExecute = true;
                bool ret = id.Start();
            }
            catch
            {
            }
        }

        public static int StartUpdater()
        {
            // File.Exists resolves a relative configured path against the current directory.
            if (File.Exists(AppConfig.UpdaterAppName))
            {
                Process id;
                id = StartProcess(AppConfig.UpdaterAppName, @"UPDATER.LANVEMEX");
                if (id != null)
                {
                    // Blocks the calling thread until the updater ends and returns its exit code;
                    // -1 means missing or not started, which a caller cannot tell apart from an
                    // updater that itself exits with -1.
                    id.WaitForExit();
                    int exitCode = id.ExitCode;
                    return id.ExitCode;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns right after starting the process and reports nothing back about it.
        /// </summary>
        public static void StartSintralCheckAppAsync(string arguments, string currentLanguage)
        {
            Process id;
            id = StartProcess(AppConfig.SintralCheckAppName(currentLanguage), arguments);
        }

        public static Task<bool> StartSetupEditorAppAsync(string arguments, string currentLanguage)
        {
            TaskCompletionSource<bool> tsk = new TaskCompletionSource<bool>();

            // Runs synchronously, so the returned task is already complete; the quotes keep an
            // argument with spaces together as one, and the result is true when StartProcess
            // returned a process.
            tsk.SetResult(StartProcess(AppConfig.SetupEditorAppName(currentLanguage), $"\"{arguments}\"") != null);

            return tsk.Task;
        }

        public static Task<bool> StartSetupEditor2AppAsync(string arguments)
        {
            TaskCompletionSource<bool> tsk = new TaskCompletionSource<bool>();

            // Same pattern as the method above, but the program name does not depend on a
            // language.
            tsk.SetResult(StartProcess(AppConfig.SetupEdit2AppName, $"\"{arguments}\"") != null);

            return tsk.Task;
        }

        public static void StartOrderingApp(string arguments, string currentLanguage)
        {
            Process id;
            id = StartProcess(AppConfig.OrderAppName(currentLanguage), arguments);
        }

        public static void StartSequenceEditorApp(string arguments, string currentLanguage)
        {
            Process id;
            id = StartProcess(AppConfig.SequenceEditorAppName(currentLanguage), arguments);
        }

        public static void StartSequenceListEditorApp(string arguments, string currentLanguage)
        {
            Process id;
            id = StartProcess(AppConfig.SequenceListEditorAppName(currentLanguage), arguments);
        }

        public static bool StartSmartcardCheck()
        {
            Process id;
            id = StartProcess($"{AppConfig.ServiceLanvemexPathName}{@"\"}{AppConfig.SmartCardCheckName}",
                              @"SMARTCARDCHECK");
            if (id != null)
            {
                id.WaitForExit();

                // Blocks until the check ends; only exit code 1 counts as success, and a failed
                // start also gives false.
                return (id.ExitCode == 1);
            }
            return false;
        }
    }
}
