using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HLE.J(table) is table.CreateItem(): the template 73, the readable
	/// copy of the pooled template 77, takes a new fabric piece from its table at the same step.
	/// </summary>
	internal static class HLE
	{
		public static ITableItemRefFabricPiece J(ITableRefFabricPiece table)
		{
			return table.CreateItem();
		}
	}
}
