using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VNI.J(table) is table.CreateItem(): the template 73, the readable
	/// copy of the pooled template 77, takes a new formula from its table at the same step.
	/// </summary>
	internal static class VNI
	{
		public static ITableItemRefFormula J(ITableRefFormula table)
		{
			return table.CreateItem();
		}
	}
}
