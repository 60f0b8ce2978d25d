using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PVY.J(assembly) is assembly.GetManifestResourceNames(): VectorItem looks
	/// through the executing assembly's resource names for the first that matches and opens it.
	/// </summary>
	internal static class PVY
	{
		public static string[] J(Assembly assembly)
		{
			return assembly.GetManifestResourceNames();
		}
	}
}
