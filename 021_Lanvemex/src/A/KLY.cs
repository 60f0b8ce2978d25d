using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KLY.J(value) is Math.Abs(value): the distance of a grid column or
	/// row from the polyline (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class KLY
	{
		public static float J(float value)
		{
			return Math.Abs(value);
		}
	}
}
