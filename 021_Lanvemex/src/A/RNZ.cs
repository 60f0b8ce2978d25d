using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RNZ.J(line, value) is line.ShapeCurveTypeForMainLine = value: the
	/// shape line item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo in
	/// Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its
	/// ShapeCurveTypeForMainLine getter reads into the target line with it.
	/// </summary>
	internal static class RNZ
	{
		public static void J(ITableItemRefShapeLine line, ShapeCurveType value)
		{
			line.ShapeCurveTypeForMainLine = value;
		}
	}
}
