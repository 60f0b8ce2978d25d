using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OWZ.J(line, value) is line.LineSizeYInStitches = value: the shape line
	/// item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo in
	/// Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its LineSizeYInStitches
	/// getter reads into the target line with it.
	/// </summary>
	internal static class OWZ
	{
		public static void J(ITableItemRefShapeLine line, int value)
		{
			line.LineSizeYInStitches = value;
		}
	}
}
