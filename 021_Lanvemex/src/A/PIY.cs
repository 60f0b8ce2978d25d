using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PIY.J(ptr) is Marshal.FreeHGlobal(ptr): VectorItem releases the block VIY
	/// allocated ("the block is released before the stream write").
	/// </summary>
	internal static class PIY
	{
		public static void J(IntPtr ptr)
		{
			Marshal.FreeHGlobal(ptr);
		}
	}
}
