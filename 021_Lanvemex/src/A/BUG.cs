using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BUG.J(item, value) and BUG.WH(item, value) are
	/// item.IsHandKnittingSubstitutionRowForSubLine = value: the shape line item's Process (A/UYD.cs)
	/// replays the IsHandKnittingSubstitutionRowForSubLine step through it (its property enum's member at
	/// that case), and its copy UC hands the same value on to the target with BUG.WH.
	/// </summary>
	internal static class BUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsHandKnittingSubstitutionRowForSubLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsHandKnittingSubstitutionRowForSubLine = value;
		}
	}
}
