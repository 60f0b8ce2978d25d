using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QLA.J(name) is name.FullName, the assembly named in the message "Strong name validation for the assembly '...' failed".
	/// </summary>
	internal static class QLA
	{
		public static string J(AssemblyName name)
		{
			return name.FullName;
		}
	}
}
