using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FCR.J(value) is Math.Abs(value): a length compared with a minimum
	/// and the ratio of two positions (SingleShapeBusiness).
	/// </summary>
	internal static class FCR
	{
		public static double J(double value)
		{
			return Math.Abs(value);
		}
	}
}
