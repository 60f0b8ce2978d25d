using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NZZ.J(line, value) is line.IsInsertedByBindOffForSubLine = value: the
	/// shape line item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo in
	/// Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its
	/// IsInsertedByBindOffForSubLine getter reads into the target line with it.
	/// </summary>
	internal static class NZZ
	{
		public static void J(ITableItemRefShapeLine line, bool value)
		{
			line.IsInsertedByBindOffForSubLine = value;
		}
	}
}
