using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IMZ.J(item) is item.SpecificRows: for TargetRowKind.Specific the range
	/// attribute piece walks each range's From to To; without ranges it takes FirstSpecificRow (LMZ) to
	/// LastSpecificRow (SMZ).
	/// </summary>
	internal static class IMZ
	{
		public static Range<ushort>[] J(ITableItemRefRangeAttribute item)
		{
			return item.SpecificRows;
		}
	}
}
