using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FHZ.J(value, rounding) is Math.Round(value, rounding): SingleShapeBusiness.ShapeUpdate.cs
	/// and A's knitting range pass round a length times a density to a stitch count with the given
	/// midpoint rounding.
	/// </summary>
	internal static class FHZ
	{
		public static double J(double value, MidpointRounding rounding)
		{
			return Math.Round(value, rounding);
		}
	}
}
