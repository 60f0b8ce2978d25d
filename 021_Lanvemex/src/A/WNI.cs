using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WNI.J(table) is table.CreateItem(): the template 73, the readable
	/// copy of the pooled template 77, takes a new dimensioning from its table at the same step.
	/// </summary>
	internal static class WNI
	{
		public static ITableItemRefDimensioning J(ITableRefDimensioning table)
		{
			return table.CreateItem();
		}
	}
}
