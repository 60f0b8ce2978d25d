using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YLA.J() is Assembly.GetExecutingAssembly(), the running assembly whose key, path and name the strong-name verifier reads.
	/// </summary>
	internal static class YLA
	{
		public static Assembly J()
		{
			return Assembly.GetExecutingAssembly();
		}
	}
}
