using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DOG.J(item, value) and DOG.WH(item, value) are
	/// item.SteppingFactorHandKnitting = value: the shape line item's Process (A/UYD.cs) replays the
	/// SteppingFactorHandKnitting step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with DOG.WH.
	/// </summary>
	internal static class DOG
	{
		public static void J(UYD item, ushort value)
		{
			item.SteppingFactorHandKnitting = value;
		}

		public static void WH(UYD item, ushort value)
		{
			item.SteppingFactorHandKnitting = value;
		}
	}
}
