using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AUE.J(markTable) is markTable.CreateItem(): CreateShapeMark and the
	/// templates make a new shape mark of the table, set it up and then add it (FUE.J).
	/// </summary>
	internal static class AUE
	{
		public static ITableItemRefShapeMark J(ITableRefShapeMark markTable)
		{
			return markTable.CreateItem();
		}
	}
}
