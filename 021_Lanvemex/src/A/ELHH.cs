using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ELHH.J(pointer) is Marshal.Release(pointer). StrongNameValidator's
	/// comment: the pointer's reference "is released here, because the managed wrapper holds its own".
	/// </summary>
	internal static class ELHH
	{
		public static int J(IntPtr pointer)
		{
			return Marshal.Release(pointer);
		}
	}
}
