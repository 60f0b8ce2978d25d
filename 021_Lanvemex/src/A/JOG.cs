using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JOG.J(item, value) and JOG.WH(item, value) are item.SteppingFactor =
	/// value: the shape line item's Process (A/UYD.cs) replays the SteppingFactor step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// JOG.WH.
	/// </summary>
	internal static class JOG
	{
		public static void J(UYD item, ushort value)
		{
			item.SteppingFactor = value;
		}

		public static void WH(UYD item, ushort value)
		{
			item.SteppingFactor = value;
		}
	}
}
