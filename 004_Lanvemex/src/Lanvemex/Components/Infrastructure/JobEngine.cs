/*
 * Queues delegates from any thread and runs them one at a time on the WPF dispatcher, through a
 * single background worker started by the static constructor. Add enqueues a unit and sets a
 * manual-reset event. The worker waits on that event, drains the queue, then resets it.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows;

namespace Lanvemex.Components.Infrastructure
{
    public static class JobEngine
    {
        #region Method and Callback

        private static readonly ConcurrentQueue<JobEngineUnit> _taskUnitQueue;

        private static readonly ManualResetEvent _mre = new ManualResetEvent(false); // start with this unset.

        /// <summary>
        /// Ctor registers asyncronious worker.
        /// </summary>
        static JobEngine()
        {
            _taskUnitQueue = new ConcurrentQueue<JobEngineUnit>();
            Thread thread = new Thread(new ThreadStart(ThreadWork));
            thread.Name = "JOB_ENGINE_THREAD";
            thread.IsBackground = true;
            // A background thread does not keep the process alive; its lower priority affects only
            // dequeuing and dispatching, since each job itself runs on the UI thread.
            thread.Priority = ThreadPriority.BelowNormal;
            thread.Start();
        }

        public static void Add(Delegate action)
        {
            var unit = new JobEngineUnit(action);
            _taskUnitQueue.Enqueue(unit);
            bool bRes = _mre.Set(); // Thread goes for work
        }

        /// <summary>
        /// Unlike the single-argument overload, this one drops the job when no application exists.
        /// </summary>
        public static void Add(Delegate action, params object[] arguments)
        {
            if (Application.Current == null)
            {
                //we skip tasks without an application context, just in case a system is shut down while busy
                return;
            }

            var unit = new JobEngineUnit(action, arguments);
            _taskUnitQueue.Enqueue(unit);
            bool bRes = _mre.Set(); // Thread goes for work
        }

        private static void ThreadWork()
        {
            try
            {
                JobEngineUnit unit;

                while (true)
                {
                    //put thread to sleep
                    bool bRes = _mre.WaitOne();
                    while (_taskUnitQueue.TryDequeue(out unit))
                    {
                        //---- DO SOME WORK ----
                        try
                        {
                            // Dispatcher.Invoke blocks the worker until the job finishes on the UI
                            // thread, so jobs run strictly in queue order and never overlap.
                            object ret = Application.Current.Dispatcher.Invoke(unit.Target, unit.Arguments);
                        }
                        catch (Exception ex) when (!(ex is ThreadAbortException))
                        {
                            // A failing job is traced and the loop continues with the next one.
                            global::System.Diagnostics.Trace.WriteLine(ex);
                        }
                        //---- OOOO DONE  ----
                    }

                    //queue empty - Set the event to block thread on next WaitOne()
                    bRes = _mre.Reset();
                    // An Add that lands between the last TryDequeue and Reset would otherwise
                    // leave its job waiting until the next Add; setting the event again makes the
                    // next WaitOne return at once.
                    if (!_taskUnitQueue.IsEmpty)
                    {
                        _mre.Set(); // a job arrived before the reset
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
        }

        #endregion Method and Callback
    }
}
