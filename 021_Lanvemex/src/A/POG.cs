using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: POG.J(item, value) and POG.WH(item, value) are
	/// item.IsSteppingFactorFixedForSubLine = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsSteppingFactorFixedForSubLine step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with POG.WH.
	/// </summary>
	internal static class POG
	{
		public static void J(UYD item, bool value)
		{
			item.IsSteppingFactorFixedForSubLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsSteppingFactorFixedForSubLine = value;
		}
	}
}
