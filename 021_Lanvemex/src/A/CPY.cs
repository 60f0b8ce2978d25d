using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CPY.J(name) is name.FullName, the assembly StrongNameValidator names
	/// in its failure message.
	/// </summary>
	internal static class CPY
	{
		public static string J(AssemblyName name)
		{
			return name.FullName;
		}
	}
}
