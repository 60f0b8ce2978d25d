using System.IO;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CVY.J(assembly, name) is assembly.GetManifestResourceStream(name): the hot
	/// key settings document is "loaded once from an embedded resource"; VectorItem opens the resource whose name
	/// it found among the manifest resource names.
	/// </summary>
	internal static class CVY
	{
		public static Stream J(Assembly assembly, string name)
		{
			return assembly.GetManifestResourceStream(name);
		}
	}
}
