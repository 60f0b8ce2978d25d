using System;
using System.Globalization;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YXI.J(text, styles, provider) is double.Parse(text, styles,
	/// provider): the ValueRangesDistributor getters that call it return a double, as the readable
	/// pieces parse theirs with double.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture).
	/// </summary>
	internal static class YXI
	{
		public static double J(string text, NumberStyles styles, IFormatProvider provider)
		{
			return double.Parse(text, styles, provider);
		}
	}
}
