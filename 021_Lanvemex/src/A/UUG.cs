using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UUG.J(item, value) and UUG.WH(item, value) are
	/// item.IsImitatedNeckProcessing = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsImitatedNeckProcessing step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with UUG.WH.
	/// </summary>
	internal static class UUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsImitatedNeckProcessing = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsImitatedNeckProcessing = value;
		}
	}
}
