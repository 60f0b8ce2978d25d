using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OCE.J(mark) is mark.ShapeMarkKind: RasterizeSingleShape's constructor loads "the
	/// marks whose kind matches the filter", comparing this byte enum with a constant.
	/// </summary>
	internal static class OCE
	{
		public static ShapeMarkKind J(ITableItemRefShapeMark mark)
		{
			return mark.ShapeMarkKind;
		}
	}
}
