using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZLA.J(version) is version.Major; GJC.HC takes the hosting-API check only from runtime 4 on.
	/// </summary>
	internal static class ZLA
	{
		public static int J(Version version)
		{
			return version.Major;
		}
	}
}
