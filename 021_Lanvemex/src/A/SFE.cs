using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SFE.J(table) is table.CreateItem(): the template 73, the readable
	/// copy of the pooled template 77, takes a new grading point from its table at the same step.
	/// </summary>
	internal static class SFE
	{
		public static ITableItemRefGradingPoint J(ITableRefGradingPoint table)
		{
			return table.CreateItem();
		}
	}
}
