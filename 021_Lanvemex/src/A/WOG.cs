using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WOG.J(item, value) and WOG.WH(item, value) are
	/// item.IsHandKnittingSuppressFirstYForSubLine = value: the shape line item's Process (A/UYD.cs)
	/// replays the IsHandKnittingSuppressFirstYForSubLine step through it (its property enum's member at
	/// that case), and its copy UC hands the same value on to the target with WOG.WH.
	/// </summary>
	internal static class WOG
	{
		public static void J(UYD item, bool value)
		{
			item.IsHandKnittingSuppressFirstYForSubLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsHandKnittingSuppressFirstYForSubLine = value;
		}
	}
}
