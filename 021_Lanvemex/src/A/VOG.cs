using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VOG.J(item, value) and VOG.WH(item, value) are item.GroupFactor =
	/// value: the shape line item's Process (A/UYD.cs) replays the GroupFactor step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// VOG.WH.
	/// </summary>
	internal static class VOG
	{
		public static void J(UYD item, ushort value)
		{
			item.GroupFactor = value;
		}

		public static void WH(UYD item, ushort value)
		{
			item.GroupFactor = value;
		}
	}
}
