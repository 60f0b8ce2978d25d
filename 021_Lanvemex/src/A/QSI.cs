using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QSI.J(buffer, start, ptr, length) is Marshal.Copy(buffer, start,
	/// ptr, length): VectorItem copies the bytes read back into the unmanaged block it reads the struct from.
	/// </summary>
	internal static class QSI
	{
		public static void J(byte[] buffer, int start, IntPtr ptr, int length)
		{
			Marshal.Copy(buffer, start, ptr, length);
		}
	}
}
