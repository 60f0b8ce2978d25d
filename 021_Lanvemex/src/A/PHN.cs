using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PHN.J(item) is item.NpsIndex: the second stitch length table
	/// (StitchLengthSecondTable.GetNextFreeNPSIndex) hands out the first NPS index that no item uses.
	/// </summary>
	internal static class PHN
	{
		public static ushort? J(ITableItemRefStitchLengthSecond item)
		{
			return item.NpsIndex;
		}
	}
}
