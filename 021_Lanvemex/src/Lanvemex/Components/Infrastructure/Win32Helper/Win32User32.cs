using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Infrastructure.Win32Helper
{
	/// <summary>
	/// The user32 functions the drag and drop feedback window calls.
	/// </summary>
	public static class Win32User32
	{
		/// <summary>
		/// Index of the window value read or written by GetWindowLong/SetWindowLong.
		/// </summary>
		public enum WindowLongStyle
		{
			/// <summary>
			/// GWL_EXSTYLE: the extended window styles.
			/// </summary>
			WS_EX = -20
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			public int X;
			public int Y;
		}

		[DllImport("user32.dll", SetLastError = true)]
		public static extern int GetWindowLong(IntPtr hWnd, WindowLongStyle nIndex);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern int SetWindowLong(IntPtr hWnd, WindowLongStyle nIndex, int dwNewLong);

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool GetCursorPos(ref POINT lpPoint);
	}
}
