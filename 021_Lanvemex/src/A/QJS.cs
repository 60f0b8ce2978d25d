using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QJS.J(line, value) is line.IsStitchDensityTransitionForSubLine =
	/// value: the shape line item's copies (CopySteppingsTo, CopyCoordinatesTo, CopyBehaviourTo,
	/// CopyAttributesTo in Lanvemex/Components/Data/PatternData/Tables/UYD.cs) write the field that its
	/// IsStitchDensityTransitionForSubLine getter reads into the target line with it.
	/// </summary>
	internal static class QJS
	{
		public static void J(ITableItemRefShapeLine line, bool value)
		{
			line.IsStitchDensityTransitionForSubLine = value;
		}
	}
}
