using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NRS.J(line, value) is line.RangeAttributeKey = value: the shape line
	/// item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo in
	/// Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its RangeAttributeKey
	/// getter reads into the target line with it.
	/// </summary>
	internal static class NRS
	{
		public static void J(ITableItemRefShapeLine line, Key16? value)
		{
			line.RangeAttributeKey = value;
		}
	}
}
