using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FHI.J(ptr, buffer, start, length) is Marshal.Copy(ptr, buffer,
	/// start, length): VectorItem copies the marshalled symbol data into its managed buffer.
	/// </summary>
	internal static class FHI
	{
		public static void J(IntPtr ptr, byte[] buffer, int start, int length)
		{
			Marshal.Copy(ptr, buffer, start, length);
		}
	}
}
