using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LMR.J(value) is Math.Round(value): the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs turns the gap up to the next boundary into whole rows, the remainder
	/// carried into the next gap.
	/// </summary>
	internal static class LMR
	{
		public static double J(double value)
		{
			return Math.Round(value);
		}
	}
}
