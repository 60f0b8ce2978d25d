using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PWS.J(source, value) is source.ShapeCurveTypeForMainLine = value.
	/// Its 2 calls (SingleShapeBusiness.cs) pass an ITableItemShapeLineViewModel; no other member of that type fits
	/// every call's argument and result types.
	/// </summary>
	internal static class PWS
	{
		public static void J(ITableItemShapeLineViewModel source, ShapeCurveType value)
		{
			source.ShapeCurveTypeForMainLine = value;
		}
	}
}
