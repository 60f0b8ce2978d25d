using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EKZ.J(item) is item.ZIndex: the range attribute piece takes it as the
	/// index it compares with each needle's written index (0 replaced by a fixed value), the item's one int.
	/// </summary>
	internal static class EKZ
	{
		public static int J(ITableItemRefRangeAttribute item)
		{
			return item.ZIndex;
		}
	}
}
