using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MTS.J(lengths) is lengths.ToArray(): the step lengths that the
	/// raster fill of SingleShapeBusiness.KnittingRangePass.cs writes to the raster (HTS).
	/// </summary>
	internal static class MTS
	{
		public static double[] J(List<double> lengths)
		{
			return lengths.ToArray();
		}
	}
}
