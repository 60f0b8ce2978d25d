using System.Runtime.InteropServices;

namespace Lanvemex.Components.Native
{
	/// <summary>
	/// Thin P/Invoke wrappers over the C runtime heap and string copy; memory from malloc must be
	/// released with free here, not by the GC.
	/// </summary>
	internal static class Module1
	{
		[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
		internal unsafe static extern void* malloc(uint size);

		[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
		internal unsafe static extern void free(void* memptr);

		[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl)]
		internal unsafe static extern sbyte* strncpy(sbyte* ziel, sbyte* quelle, uint n);
	}
}
