using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RHZ.J(line, value) is line.LineSteppingXInStitches = value: the shape
	/// line item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo in
	/// Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its LineSteppingXInStitches
	/// getter reads into the target line with it.
	/// </summary>
	internal static class RHZ
	{
		public static void J(ITableItemRefShapeLine line, int value)
		{
			line.LineSteppingXInStitches = value;
		}
	}
}
