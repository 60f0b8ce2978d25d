using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VIY.J(size) is Marshal.AllocHGlobal(size): VectorItem's unmanaged block
	/// of the symbol data's marshalled size, released by PIY.
	/// </summary>
	internal static class VIY
	{
		public static IntPtr J(int size)
		{
			return Marshal.AllocHGlobal(size);
		}
	}
}
