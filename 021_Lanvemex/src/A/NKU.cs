using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NKU.J(item) is item.SortIndex: the second stitch length table
	/// (StitchLengthSecondTable) gives an item of sort index 0 the next one of its type and takes the highest
	/// of a type as the last.
	/// </summary>
	internal static class NKU
	{
		public static ushort J(ITableItemRefStitchLengthSecond item)
		{
			return item.SortIndex;
		}
	}
}
