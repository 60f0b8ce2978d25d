using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FHA.J(version) is version.ToString(), the text that the strong-name verifier cuts at its last dot (HIA, SCA) before GetRuntime.
	/// </summary>
	internal static class FHA
	{
		public static string J(Version version)
		{
			return version.ToString();
		}
	}
}
