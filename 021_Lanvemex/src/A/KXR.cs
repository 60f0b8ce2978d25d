using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXR.J(a, b, comparison) is string.Compare(a, b, comparison): a hot key
	/// element's key attribute is compared with the pressed key's name.
	/// </summary>
	internal static class KXR
	{
		public static int J(string a, string b, StringComparison comparison)
		{
			return string.Compare(a, b, comparison);
		}
	}
}
