using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TUE.J(shapeLines, element, table, location, flag) is
	/// shapeLines.GetFirstLine(element, table, location, flag): SingleShapeBusiness.cs looks up the line a new or
	/// copied element is anchored at, at one location and else at another, the shape lines' one member
	/// of these arguments and a line result that names a location's first line.
	/// </summary>
	internal static class TUE
	{
		public static ITableItemRefShapeLine J(IShapeLines shapeLines, IShapeElement element, ITableRefShapeLine table, LineLocation location, bool suppressSubLines)
		{
			return shapeLines.GetFirstLine(element, table, location, suppressSubLines);
		}
	}
}
