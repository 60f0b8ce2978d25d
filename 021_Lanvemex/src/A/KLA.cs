using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KLA.J(assembly) is assembly.Location, the file path that the verifier hands to StrongNameSignatureVerificationEx (an empty path skips that call).
	/// </summary>
	internal static class KLA
	{
		public static string J(Assembly assembly)
		{
			return assembly.Location;
		}
	}
}
