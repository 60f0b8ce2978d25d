using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XEG.J(item, value) and XEG.WH(item, value) are item.GradingPointKey =
	/// value: the shape line item's Process (A/UYD.cs) replays the GradingPointKey step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// XEG.WH.
	/// </summary>
	internal static class XEG
	{
		public static void J(UYD item, Key16 value)
		{
			item.GradingPointKey = value;
		}

		public static void WH(UYD item, Key16 value)
		{
			item.GradingPointKey = value;
		}
	}
}
