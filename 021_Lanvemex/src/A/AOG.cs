using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AOG.J(item, value) and AOG.WH(item, value) are item.GroupFactorId =
	/// value: the shape line item's Process (A/UYD.cs) replays the GroupFactorId step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// AOG.WH.
	/// </summary>
	internal static class AOG
	{
		public static void J(UYD item, ushort value)
		{
			item.GroupFactorId = value;
		}

		public static void WH(UYD item, ushort value)
		{
			item.GroupFactorId = value;
		}
	}
}
