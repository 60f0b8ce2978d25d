using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SMZ.J(item) is item.LastSpecificRow: the range attribute piece ends its
	/// specific rows before it, from FirstSpecificRow (LMZ).
	/// </summary>
	internal static class SMZ
	{
		public static ushort J(ITableItemRefRangeAttribute item)
		{
			return item.LastSpecificRow;
		}
	}
}
