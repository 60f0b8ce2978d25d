using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JUX.J(item, sortIndex) is item.SortIndex = sortIndex, which the second
	/// stitch length table's Add (StitchLengthSecondTable) sets to the next of the item's type, as the racking
	/// correction table's Add does.
	/// </summary>
	internal static class JUX
	{
		public static void J(ITableItemRefStitchLengthSecond item, ushort sortIndex)
		{
			item.SortIndex = sortIndex;
		}
	}
}
