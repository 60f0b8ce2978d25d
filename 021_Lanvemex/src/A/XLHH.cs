using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XLHH.J(assembly) is assembly.Location, the file StrongNameValidator
	/// verifies ("with no location on disk ... there is no file to verify").
	/// </summary>
	internal static class XLHH
	{
		public static string J(Assembly assembly)
		{
			return assembly.Location;
		}
	}
}
