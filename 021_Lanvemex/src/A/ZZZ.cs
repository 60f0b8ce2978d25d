using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZZZ.J(line, value) is line.IsSteppingFactorFixedForSubLine = value:
	/// the shape line item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo
	/// in Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its
	/// IsSteppingFactorFixedForSubLine getter reads into the target line with it.
	/// </summary>
	internal static class ZZZ
	{
		public static void J(ITableItemRefShapeLine line, bool value)
		{
			line.IsSteppingFactorFixedForSubLine = value;
		}
	}
}
