using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XKU.J(item) is item.ItemType: the second stitch length table
	/// (StitchLengthSecondTable) finds the next sort index among the items of one type, as the racking
	/// correction table does with item.ItemType.
	/// </summary>
	internal static class XKU
	{
		public static TableItemStitchLengthSecondType J(ITableItemRefStitchLengthSecond item)
		{
			return item.ItemType;
		}
	}
}
