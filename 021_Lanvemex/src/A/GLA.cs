using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GLA.J(name) is name.GetPublicKeyToken(), the "actual bytes" that the verifier compares with the expected key (ULA).
	/// </summary>
	internal static class GLA
	{
		public static byte[] J(AssemblyName name)
		{
			return name.GetPublicKeyToken();
		}
	}
}
