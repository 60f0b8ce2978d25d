/*
 * Declares the shell32 and user32 entry points that this namespace calls directly: adding or
 * changing a tray notification icon, registering a window class and a window message, creating and
 * destroying a window, default message handling, and reading cursor position and double-click
 * time.
 */
using Lanvemex.Components.Infrastructure;
using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Vision.Win32
{
	internal static class NativeMethods
	{
		[DllImport("shell32.Dll", EntryPoint = "Shell_NotifyIcon")]
		public static extern bool ShellNotifyIcon(NotifyCommand cmd, [In] ref NotifyIconData data);

		/// <summary>
		/// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error after a
		/// zero handle. The class name must already be registered, for example through
		/// RegisterClass.
		/// </summary>
		[DllImport("USER32.DLL", EntryPoint = "CreateWindowExW", SetLastError = true)]
		public static extern IntPtr CreateWindowEx(int exStyle, [MarshalAs(UnmanagedType.LPWStr)] string className, [MarshalAs(UnmanagedType.LPWStr)] string windowName, int style, int x, int y, int width, int height, uint parent, int menu, int instance, int param);

		[DllImport("USER32.DLL", EntryPoint = "DefWindowProc")]
		public static extern long DefWindowProc(IntPtr hwnd, uint msg, uint wParam, uint lParam);

		/// <summary>
		/// Returns the class atom, or zero on failure.
		/// </summary>
		[DllImport("USER32.DLL", EntryPoint = "RegisterClassW", SetLastError = true)]
		public static extern short RegisterClass(ref WindowClass cls);

		/// <summary>
		/// The same string yields the same message id in every process, so broadcast messages can
		/// be matched; zero means failure.
		/// </summary>
		[DllImport("User32.Dll", EntryPoint = "RegisterWindowMessageW")]
		public static extern uint RegisterWindowMessage([MarshalAs(UnmanagedType.LPWStr)] string lpString);

		[DllImport("USER32.DLL", EntryPoint = "DestroyWindow", SetLastError = true)]
		public static extern bool DestroyWindow(IntPtr hwnd);

		[DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow")]
		public static extern bool SetForegroundWindow(IntPtr hwnd);

		[DllImport("user32.dll", EntryPoint = "GetDoubleClickTime", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern int GetDoubleClickTime();

		/// <summary>
		/// Fills lpPoint with the cursor's screen coordinates.
		/// </summary>
		[DllImport("USER32.DLL", EntryPoint = "GetCursorPos", SetLastError = true)]
		public static extern bool GetCursorPos(ref ApiPoint lpPoint);
	}
}
