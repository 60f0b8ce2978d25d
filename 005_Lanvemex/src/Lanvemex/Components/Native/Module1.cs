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

		/// <summary>
		/// The C++ delete of a native object: its memory goes back to the C runtime heap.
		/// </summary>
		[DllImport("msvcrt", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl)]
		internal unsafe static extern void delete(void* memptr);

		[DllImport("kernel32")]
		internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

		[DllImport("kernel32")]
		internal unsafe static extern uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

		[DllImport("kernel32")]
		internal unsafe static extern int CloseHandle(void* hObject);

		/// <summary>
		/// The handles that the native interface shares between its instances; the last instance
		/// to go waits on cu and closes all three.
		/// </summary>
		internal unsafe static void* ct;
		internal unsafe static void* cu;
		internal unsafe static void* cs;
	}
}
