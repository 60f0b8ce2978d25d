using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXA.J(value, digits, mode) is Math.Round(value, digits, mode), the rounding of a yarn's weight (weight * percentage / 100).
	/// </summary>
	internal static class OXA
	{
		public static double J(double value, int digits, MidpointRounding mode)
		{
			return Math.Round(value, digits, mode);
		}
	}
}
