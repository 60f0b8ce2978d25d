using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZLHH.J(wrapper) is Marshal.ReleaseComObject(wrapper).
	/// StrongNameValidator releases its COM wrappers with it and keeps the remaining reference count.
	/// </summary>
	internal static class ZLHH
	{
		public static int J(object wrapper)
		{
			return Marshal.ReleaseComObject(wrapper);
		}
	}
}
