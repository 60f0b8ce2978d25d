using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DIY.J(a, b) is a != b. StrongNameValidator calls it as
	/// DIY.J(pObject, IntPtr.Zero) before it wraps pObject, which it can only do for a pointer that isn't zero.
	/// </summary>
	internal static class DIY
	{
		public static bool J(IntPtr a, IntPtr b)
		{
			return a != b;
		}
	}
}
