using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NFA.J(a, b) is a != b on IntPtr: the verifier goes on only when the COM call gave back a non-null pointer (compared with IntPtr.Zero).
	/// </summary>
	internal static class NFA
	{
		public static bool J(IntPtr left, IntPtr right)
		{
			return left != right;
		}
	}
}
