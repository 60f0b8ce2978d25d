using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UFZ.J(rows) is rows.Clear(): RasterizeShapeElement.Steppings's acte empties the rasterizer's row list, its comment: "All rows might be removed if rasterizing multiple times".
	/// </summary>
	internal static class UFZ
	{
		public static void J(List<IRowData> rows)
		{
			rows.Clear();
		}
	}
}
