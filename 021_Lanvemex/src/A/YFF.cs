using System;
using System.Globalization;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YFF.J() is CultureInfo.InvariantCulture: VectorItem formats its unit
	/// sizes "with a fixed format provider, so the path text parses the same way under any culture".
	/// </summary>
	internal static class YFF
	{
		public static IFormatProvider J()
		{
			return CultureInfo.InvariantCulture;
		}
	}
}
