using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEG.J(item, value) and AEG.WH(item, value) are
	/// item.IsAbsolutePositionXMovedInternal = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsAbsolutePositionXMovedInternal step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with AEG.WH.
	/// </summary>
	internal static class AEG
	{
		public static void J(UYD item, bool value)
		{
			item.IsAbsolutePositionXMovedInternal = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsAbsolutePositionXMovedInternal = value;
		}
	}
}
