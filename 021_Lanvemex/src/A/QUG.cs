using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QUG.J(item, value) and QUG.WH(item, value) are
	/// item.IsStitchDensityTransitionForSubLine = value: the shape line item's Process (A/UYD.cs) replays
	/// the IsStitchDensityTransitionForSubLine step through it (its property enum's member at that case),
	/// and its copy UC hands the same value on to the target with QUG.WH.
	/// </summary>
	internal static class QUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsStitchDensityTransitionForSubLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsStitchDensityTransitionForSubLine = value;
		}
	}
}
