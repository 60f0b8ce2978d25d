using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LANVEMEX.J(line) is line.ShapeCurveTypeForMainLine: SingleShapeBusiness.cs's flip
	/// compares it with two curve types and sets the other one through PWS (the same property), so a
	/// vertical flip swaps the curve's direction.
	/// </summary>
	internal static class LANVEMEX
	{
		public static ShapeCurveType J(ITableItemShapeLineViewModel line)
		{
			return line.ShapeCurveTypeForMainLine;
		}
	}
}
