using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YHE.J(item) is the shape mark item's Hidden flag, its one bool but PermitOFlag; RasterizeSingleShape leaves a mark that it excludes where it is (MoveMarks, PlaceMarks).
	/// </summary>
	internal static class YHE
	{
		public static bool J(ITableItemRefShapeMark item)
		{
			return item.Hidden;
		}
	}
}
