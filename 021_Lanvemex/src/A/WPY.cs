using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WPY.J() is Assembly.GetExecutingAssembly(), the assembly whose embedded
	/// resources the hot key configuration and the knitting symbol images (VectorItem) open (CVY.J).
	/// </summary>
	internal static class WPY
	{
		public static Assembly J()
		{
			return Assembly.GetExecutingAssembly();
		}
	}
}
