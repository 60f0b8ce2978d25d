using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OLA.J(wrapper) is Marshal.ReleaseComObject(wrapper), the release of the three COM wrappers in the verifier's finally block, in reverse order.
	/// </summary>
	internal static class OLA
	{
		public static void J(object comObject)
		{
			Marshal.ReleaseComObject(comObject);
		}
	}
}
