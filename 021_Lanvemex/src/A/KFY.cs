using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KFY.J(list, value) is list.Add(value): SingleShapeBusiness.KnittingRangePass adds a row or a range's rows to its row counts, RasterizeShapeElement.cs a cell index to its step cells.
	/// </summary>
	internal static class KFY
	{
		public static void J(List<int> list, int value)
		{
			list.Add(value);
		}
	}
}
