using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KTS.J(lengths, length) is lengths.Add(length), a step length of
	/// the raster fill of SingleShapeBusiness.KnittingRangePass.cs.
	/// </summary>
	internal static class KTS
	{
		public static void J(List<double> lengths, double length)
		{
			lengths.Add(length);
		}
	}
}
