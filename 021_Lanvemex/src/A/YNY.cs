using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNY.J(value) is Math.Sqrt(value): the distance of an end cell from
	/// the target (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class YNY
	{
		public static double J(double value)
		{
			return Math.Sqrt(value);
		}
	}
}
