using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HOG.J(item, value) and HOG.WH(item, value) are
	/// item.IsEndRowCompensationRow = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsEndRowCompensationRow step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with HOG.WH.
	/// </summary>
	internal static class HOG
	{
		public static void J(UYD item, bool value)
		{
			item.IsEndRowCompensationRow = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsEndRowCompensationRow = value;
		}
	}
}
