using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QMZ.J(item) is item.TargetRowKind: the range attribute piece of the
	/// shape rasterizer switches on it (All, Last, Specific) to pick the crossing rows an item applies to.
	/// </summary>
	internal static class QMZ
	{
		public static TargetRowKind J(ITableItemRefRangeAttribute item)
		{
			return item.TargetRowKind;
		}
	}
}
