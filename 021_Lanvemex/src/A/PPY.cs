using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PPY.J(assembly) is assembly.GetName(), whose public key token and
	/// name StrongNameValidator reads.
	/// </summary>
	internal static class PPY
	{
		public static AssemblyName J(Assembly assembly)
		{
			return assembly.GetName();
		}
	}
}
