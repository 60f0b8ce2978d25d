using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AIY.J(ptr, type) is Marshal.PtrToStructure(ptr, type): VectorItem reads
	/// the whole symbol data struct back from the unmanaged block.
	/// </summary>
	internal static class AIY
	{
		public static object J(IntPtr ptr, Type type)
		{
			return Marshal.PtrToStructure(ptr, type);
		}
	}
}
