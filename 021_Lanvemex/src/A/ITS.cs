using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ITS.J(rows) is rows.ToArray(): the step row counts that the raster
	/// fill of SingleShapeBusiness.KnittingRangePass.cs writes to the raster (WTS).
	/// </summary>
	internal static class ITS
	{
		public static int[] J(List<int> rows)
		{
			return rows.ToArray();
		}
	}
}
