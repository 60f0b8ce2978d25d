/*
 * Starts an external debug viewer and sends it text through Win32 window messages. The constructor
 * launches the viewer and polls for its window handle, which every later call targets.
 * OutputDebugString passes each string as a global atom. The atom is added before the message is
 * sent and deleted after SendMessage returns. Clear sends the clear command, and Dump uses
 * reflection to walk an object or collection and writes one line per field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Lanvemex.Components.Technic.AutoTest;

namespace Lanvemex.Components.Technic
{
    public class ExternalDebugWindow
    {
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr pData);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern short GlobalAddAtom(string lpString);

        [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern short GlobalDeleteAtom(short nAtom);

        /// <summary>
        /// The same message number is used for both text and clear; wParam tells the two commands
        /// apart.
        /// </summary>
        private const int WM_SETDEBUGTEXT = 0x0111;

        #region Fields

        /// <summary>
        /// ptrHandle is found once in the constructor and used by every later send. The two command
        /// pointers are fixed in the constructor.
        /// </summary>
        private IntPtr ptrHandle;
        private IntPtr ptrClearDebug;
        private IntPtr ptrDebugText;
        private bool enableOutput;

        #endregion

        #region c'tor


        /// <summary>
        /// Throws if the viewer window does not appear in time, so a constructed instance always
        /// holds a non-zero handle.
        /// </summary>
        public ExternalDebugWindow()
        {
            ptrClearDebug = new IntPtr(AutoTestConstants.ID_clearDebug);
            ptrDebugText = new IntPtr(AutoTestConstants.ID_DEBUG_STRING);

            enableOutput = true;
            const int c_maxWaitTime = AutoTestConstants.MAX_WAIT;

            var debugWindowProcess = Process.Start(AutoTestConstants.DEBUG_WINDOW_PATH);
            int waitTime = 0;
            ptrHandle = FindWindow(null, AutoTestConstants.DEBUG_WINDOW_NAME);
            // Each pass looks for the window, then sleeps REL_WAIT even when it is found. The loop
            // runs at most ceil(MAX_WAIT / REL_WAIT) times; with 1000 and 300, that is 4 tries.
            do
            {
                ptrHandle = FindWindow(null, AutoTestConstants.DEBUG_WINDOW_NAME);
                waitTime += AutoTestConstants.REL_WAIT;
                Thread.Sleep(AutoTestConstants.REL_WAIT);
                if (ptrHandle != IntPtr.Zero)
                {
                    break;
                }
            } while (waitTime < c_maxWaitTime);


            if (ptrHandle == IntPtr.Zero)
            {
                throw new Exception("The debug-window could not be found. Please start it and be sure it has a handle!");
            }
        }
        #endregion

        public void EnableOutput(bool enable)
        {
            enableOutput = enable;
        }

        /// <summary>
        /// Does nothing while output is disabled. Clear does not check this flag.
        /// </summary>
        public void OutputDebugString(string message)
        {
            if (enableOutput)
            {
                short ps;
                var builder = new System.Text.StringBuilder(AutoTestConstants.MAX_DEBUG_MESSAGE_LENGTH);
                // Copies at most MAX_DEBUG_MESSAGE_LENGTH characters and replaces each LINE_FEED
                // with CARRIAGE_RETURN.
                for (int i = 0; i < message.Length; ++i)
                {
                    if(i >= AutoTestConstants.MAX_DEBUG_MESSAGE_LENGTH)
                        break;
                    
                    if (message[i] == AutoTestConstants.LINE_FEED)
                    {
                        builder.Append(AutoTestConstants.CARRIAGE_RETURN);
                    }
                    else
                    {
                        builder.Append(message[i]);
                    }
                }
                // SendMessage waits until the viewer has handled the message, so deleting the atom
                // afterwards cannot remove it while it is still being read.
                ps = GlobalAddAtom(builder.ToString());
                int i1 = SendMessage(ptrHandle, WM_SETDEBUGTEXT, ptrDebugText, new IntPtr(ps));
                short unused = GlobalDeleteAtom(ps);
            }

        }

        public void Clear()
        {
            int i1 = SendMessage(ptrHandle, WM_SETDEBUGTEXT, ptrClearDebug, new IntPtr(AutoTestConstants.EMPTY));
        }

        /// <summary>
        /// Writes one line per call to OutputDebugString. A null obj, or a null element inside a
        /// collection, makes GetType throw.
        /// </summary>
        public void Dump(object obj, int spaces = 0, bool enumerating = false)
        {
            string justify = new string(' ', spaces);
            // Strings are excluded because they are enumerable, and would otherwise be dumped one
            // character at a time.
            if (!(obj is string) && obj is IEnumerable enumerable)
            {
                int count = 1;
                foreach (var elem in enumerable)
                {
                    OutputDebugString(justify + string.Format(AutoTestConstants.ENUMERATION_FORMAT, count++));
                    Dump(elem, spaces + 3, true);
                }
            }
            else
            {
                Type t = obj.GetType();
                string type = t.Name + AutoTestConstants.COLON;
                // Inside a collection the type name follows the numbered header and the fields
                // stay at the current indent. At top level the type is indented and its fields are
                // indented by 5 more spaces, so at spaces 0 they start at column 5.
                if (enumerating)
                {
                    OutputDebugString(type);
                }
                else
                {
                    OutputDebugString(justify + type);
                    justify = new string(' ', spaces + 5);
                }

                // Field values are written with their ToString form and are not dumped
                // recursively. Private fields declared in base classes are not returned by
                // GetFields.
                foreach (var field in t.GetFields(
                    System.Reflection.BindingFlags.Public | 
                    System.Reflection.BindingFlags.NonPublic | 
                    System.Reflection.BindingFlags.Instance))
                {

                    if (field.Name != AutoTestConstants.D_MUTEX && field.Name != AutoTestConstants.CONTEXT)
                    {
                        string str = justify + field.Name + AutoTestConstants.EQUALS +
                                     field.GetValue(obj) + AutoTestConstants.SPACE;
                        OutputDebugString(str);
                    }
                }
            }
            
        }
    }
}
