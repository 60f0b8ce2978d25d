using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EWZ.J(line, value) is line.SteppingFactorHandKnitting = value: the
	/// shape line item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo, CopyAttributesTo in
	/// Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its
	/// SteppingFactorHandKnitting getter reads into the target line with it.
	/// </summary>
	internal static class EWZ
	{
		public static void J(ITableItemRefShapeLine line, ushort value)
		{
			line.SteppingFactorHandKnitting = value;
		}
	}
}
