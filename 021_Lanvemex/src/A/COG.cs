using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: COG.J(item, value) and COG.WH(item, value) are item.IsGoreKnitting =
	/// value: the shape line item's Process (A/UYD.cs) replays the IsGoreKnitting step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// COG.WH.
	/// </summary>
	internal static class COG
	{
		public static void J(UYD item, bool value)
		{
			item.IsGoreKnitting = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsGoreKnitting = value;
		}
	}
}
