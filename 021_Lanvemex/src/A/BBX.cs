using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BBX.J(line, value) is line.BindOffKnittingElement = value: the shape
	/// line item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo in
	/// Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its BindOffKnittingElement
	/// getter reads into the target line with it.
	/// </summary>
	internal static class BBX
	{
		public static void J(ITableItemRefShapeLine line, UnionKeyOrId? value)
		{
			line.BindOffKnittingElement = value;
		}
	}
}
