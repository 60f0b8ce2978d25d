using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NLHH.J(name) is name.GetPublicKeyToken(), which StrongNameValidator
	/// compares byte by byte with the expected token.
	/// </summary>
	internal static class NLHH
	{
		public static byte[] J(AssemblyName name)
		{
			return name.GetPublicKeyToken();
		}
	}
}
