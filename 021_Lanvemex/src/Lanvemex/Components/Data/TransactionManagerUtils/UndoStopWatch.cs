#region

using System;
using System.Diagnostics;
using System.Reflection;
using Log = Lanvemex.Components.Infrastructure.Log;
using StackTrace = System.Diagnostics.StackTrace;

#endregion

namespace Lanvemex.Components.Data.TransactionManagerUtils
{
    /// <summary>
    /// Объект, который упрощает
    /// проведение микросекундных замеров времени выполнения группы операций.
    /// Из него можно вызывать <see cref="MakeStamp()"/>, которые выводят время,
    /// прошедшее с запуска замера (<see cref="Run"/> или <see cref="GetAndStart"/>),
    /// с комментарием.
    /// </summary>
    public class UndoStopWatch
    {
        private readonly Stopwatch watch = new Stopwatch();
        private readonly string _membername = string.Empty;

        public UndoStopWatch()
        {
            // StackTrace(1) skips this constructor's own frame, then GetFrame(1) takes the frame
            // one above the first remaining one, so the prefix names the method found there rather
            // than the constructor itself.
            MethodBase sf = new StackTrace(1).GetFrame(1).GetMethod();
            _membername = String.Format("METHOD {0} {1}", sf.DeclaringType, sf.Name);
        }

        public UndoStopWatch(string stamp)
        {
            _membername = stamp;
        }

        /// <summary>
        /// Создает UndoStopWatch и начинает замеры времени работы.
        /// </summary>
        /// <returns>Созданный UndoStopWatch.</returns>
        public static UndoStopWatch GetAndStart()
        {
            // Same frame lookup as the parameterless constructor, but done here because it has to
            // happen before the string-taking constructor is called.
            MethodBase sf = new StackTrace(1).GetFrame(1).GetMethod();
            var watch = new UndoStopWatch(String.Format("METHOD {0} {1}", sf.DeclaringType, sf.Name));
            watch.Run();
            return watch;
        }

        /// <summary>
        /// Начинает отмеру времени с текущего момента.
        /// </summary>
        public void Run()
        {
            // Reset comes before Start so every Run measures from zero. Stop followed by a bare
            // Start would keep adding to the old total.
            watch.Reset();
            watch.Start();
        }

        /// <summary>
        /// Приостанавливает отмер времени.
        /// </summary>
        public void Stop()
        {
            watch.Stop();
        }

        /// <summary>
        /// Выводит в лог текущее время, прошедшее с запуска замера.
        /// </summary>
        public void MakeStamp()
        {
            // Elapsed counts only running time, so after Stop every stamp repeats the same frozen
            // value.
            Log.Debug(String.Format("{0}: absolute time is {1}", _membername, watch.Elapsed));
        }

        /// <summary>
        /// Выводит в лог текущее время, прошедшее с запуска замера, с комментарием.
        /// </summary>
        /// <param name="tag">Комментарий.</param>
        public void MakeStamp(string tag)
        {
            Log.Debug(String.Format("{0}: {2}: absolute time is {1}", _membername, tag, watch.Elapsed));
        }
    }
}
