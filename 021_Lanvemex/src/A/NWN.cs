using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NWN.J(item, key) is item.Key = key: CreateShapeMark keys its new mark
	/// with the table's next free key (CUE.J), and the shape line business keys a new line with the key it
	/// made (UYZ.J).
	/// </summary>
	internal static class NWN
	{
		public static void J(ITableItemRefBase item, Key16 key)
		{
			item.Key = key;
		}
	}
}
