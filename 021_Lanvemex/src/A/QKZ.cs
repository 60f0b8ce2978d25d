using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QKZ.J(mark) is the shape mark item of a mark of the single shape's rasterizer (TDV), as RasterizeSingleShape reads it to test, sort and place the mark.
	/// </summary>
	internal static class QKZ
	{
		public static ITableItemRefShapeMark J(TDV mark)
		{
			return mark.ShapeMark;
		}
	}
}
