using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MLA.J(assembly) is assembly.GetName(), whose token (GLA) and name (QLA) the strong-name verifier reads.
	/// </summary>
	internal static class MLA
	{
		public static AssemblyName J(Assembly assembly)
		{
			return assembly.GetName();
		}
	}
}
