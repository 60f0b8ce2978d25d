using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FLHH.J(pointer) is Marshal.GetObjectForIUnknown(pointer).
	/// StrongNameValidator casts its result to the COM interface the native call gave the pointer of.
	/// </summary>
	internal static class FLHH
	{
		public static object J(IntPtr pointer)
		{
			return Marshal.GetObjectForIUnknown(pointer);
		}
	}
}
