using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LMZ.J(item) is item.FirstSpecificRow: the range attribute piece starts
	/// its specific rows there ("one-based"), up to LastSpecificRow (SMZ).
	/// </summary>
	internal static class LMZ
	{
		public static ushort J(ITableItemRefRangeAttribute item)
		{
			return item.FirstSpecificRow;
		}
	}
}
