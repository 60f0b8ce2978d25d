using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YIY.J(version) is version.Major, the number StrongNameValidator
	/// compares with its runtime threshold.
	/// </summary>
	internal static class YIY
	{
		public static int J(Version version)
		{
			return version.Major;
		}
	}
}
