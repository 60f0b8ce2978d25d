/*
 * Shows and hides a Win32 console window for the process through kernel32 calls. Show allocates a
 * console only when none is attached, then resets Console's private standard-stream state through
 * reflection. Hide first points Console.Out and Console.Error at TextWriter.Null, then frees the
 * console. Both check hasConsole first, so a repeated call does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Vision
{
    internal static class NativeConsole
    {
        private const string Kernel32 = "kernel32.dll";

        [DllImport(Kernel32, EntryPoint = "AllocConsole")]
        [return: MarshalAs(UnmanagedType.U1)]
        static extern bool AllocConsole();

        [DllImport(Kernel32, EntryPoint = "FreeConsole")]
        [return: MarshalAs(UnmanagedType.U1)]
        static extern bool FreeConsole();

        [DllImport(Kernel32, EntryPoint = "GetConsoleWindow")]
        static extern IntPtr GetConsoleWindow();

        /// <summary>
        /// A zero window handle from GetConsoleWindow is taken to mean no console is attached.
        /// </summary>
        internal static bool hasConsole
        {
            get
            {
                return GetConsoleWindow() != default(IntPtr);
            }
        }

        internal static void Show()
        {
            if (!hasConsole)
            {
                var AllocConsoleSucceeded = AllocConsole();
                InitializeConsole();
            }
        }

        internal static void Hide()
        {
            if (hasConsole)
            {
                // Out and Error are redirected before FreeConsole, so later writes through Console
                // go to TextWriter.Null.
                NullifyConsole();
                var FreeConsoleSucceeded = FreeConsole();
            }
        }

        /// <summary>
        /// This is necessary to fully initialize the OpenStandardOutput and OpenStandardInput streams
        /// </summary>
        /// <see cref="https://social.msdn.microsoft.com/Forums/vstudio/en-US/8aaec66f-bfbc-4f3f-9ed3-d50464c1b116/console-applications-and-outputdebugstring-how-to?forum=csharpgeneral"/>
        private static void InitializeConsole()
        {
            // Private Console members are looked up by name; if the runtime has no member of that
            // name, the lookup yields null and that step is skipped.
            Type consoleType = typeof(System.Console);
            var s_stdOutField = consoleType.GetField("s_stdOut", 
                System.Reflection.BindingFlags.Static 
                | System.Reflection.BindingFlags.NonPublic);
            var s_stdInField = consoleType.GetField("s_stdIn", 
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            var InternalSetMethodInfo = consoleType.GetMethod("InternalSetStandardFile", 
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            // A field is cleared only when it was found and currently holds a value.
            if (s_stdOutField != null && s_stdOutField.GetValue(null) != default(object))
            {
                s_stdOutField.SetValue(null, null);
            }
            if (s_stdInField != null && s_stdInField.GetValue(null) != default(object))
            {
                s_stdInField.SetValue(null, null);
            }
            // Arguments for InternalSetStandardFile; Invoke runs only when the method was found,
            // otherwise retVal is null.
            object[] parameters = { 0x31, false, System.IO.FileAccess.Write };
            var retVal = InternalSetMethodInfo != null ? InternalSetMethodInfo.Invoke(null, parameters) : null;
        }

        /// <summary>
        /// To hide console, we need to set Out and Error
        /// </summary>
        private static void NullifyConsole()
        {
            Console.SetOut(System.IO.TextWriter.Null);
            Console.SetError(System.IO.TextWriter.Null);
        }
    }
}
