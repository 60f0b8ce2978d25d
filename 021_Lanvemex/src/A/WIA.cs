using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WIA.J(pointer) is Marshal.GetObjectForIUnknown(pointer), the wrapper that the verifier casts to ICLRMetaHost, ICLRRuntimeInfo and ICLRStrongName.
	/// </summary>
	internal static class WIA
	{
		public static object J(IntPtr pointer)
		{
			return Marshal.GetObjectForIUnknown(pointer);
		}
	}
}
