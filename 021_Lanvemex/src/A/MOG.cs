using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MOG.J(item, value) and MOG.WH(item, value) are item.ItemColor = value:
	/// the shape line item's Process (A/UYD.cs) replays the ItemColor step through it (its property enum's
	/// member at that case), and its copy UC hands the same value on to the target with MOG.WH.
	/// </summary>
	internal static class MOG
	{
		public static void J(UYD item, DataColor value)
		{
			item.ItemColor = value;
		}

		public static void WH(UYD item, DataColor value)
		{
			item.ItemColor = value;
		}
	}
}
