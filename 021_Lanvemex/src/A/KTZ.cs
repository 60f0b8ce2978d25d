using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KTZ.J(item) is the shape mark item's OffsetInStitchesAtShapeLine, the offset RasterizeSingleShape.PlaceMarks adds to the anchor line's start (as the floating form's mark adds it to its line's start).
	/// </summary>
	internal static class KTZ
	{
		public static Position<int> J(ITableItemRefShapeMark item)
		{
			return item.OffsetInStitchesAtShapeLine;
		}
	}
}
