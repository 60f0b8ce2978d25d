using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BLA.J(pointer) is Marshal.Release(pointer): the verifier drops its raw reference once the pointer is wrapped (WIA).
	/// </summary>
	internal static class BLA
	{
		public static void J(IntPtr pointer)
		{
			Marshal.Release(pointer);
		}
	}
}
