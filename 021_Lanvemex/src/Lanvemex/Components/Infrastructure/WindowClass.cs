using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Win32 Window class.
    /// </summary>
    public struct WindowClass
    {
        /// <summary>
        /// Window class style.
        /// </summary>
        public uint style;

        /// <summary>
        /// Window callback procedure.
        /// </summary>
        public WindowProcedureHandler lpfnWndProc;

        /// <summary>
        /// Class extra.
        /// </summary>
        public int cbClsExtra;

        /// <summary>
        /// Window extra.
        /// </summary>
        public int cbWndExtra;

        /// <summary>
        /// Instance handle.
        /// </summary>
        public IntPtr hInstance;

        /// <summary>
        /// Icon handle.
        /// </summary>
        public IntPtr hIcon;

        /// <summary>
        /// Cursor handle.
        /// </summary>
        public IntPtr hCursor;

        /// <summary>
        /// Background brush.
        /// </summary>
        public IntPtr hbrBackground;

        /// <summary>
        /// Menu name.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszMenuName;

        /// <summary>
        /// Class name.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszClassName;
    }

    /// <summary>
    /// Window procedure callback.
    /// </summary>
    public delegate long WindowProcedureHandler(IntPtr hwnd, uint uMsg, uint wparam, uint lparam);
}
