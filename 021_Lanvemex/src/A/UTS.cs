using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UTS.J() is new List<double>(): the raster fill of
	/// SingleShapeBusiness.KnittingRangePass.cs starts its list of step lengths empty.
	/// </summary>
	internal static class UTS
	{
		public static List<double> J()
		{
			return new List<double>();
		}
	}
}
