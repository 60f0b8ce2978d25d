using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZCZ.J(a, b) is Math.Min(a, b): the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs starts its settled position at the lower of the first area's start and
	/// the shape's top, then counts the rows from it up to the first area (a positive gap).
	/// </summary>
	internal static class ZCZ
	{
		public static double J(double a, double b)
		{
			return Math.Min(a, b);
		}
	}
}
