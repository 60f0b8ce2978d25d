using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CUE.J(markTable) is markTable.GetNextFreeKey(), the key
	/// CreateShapeMark gives its new mark (NWN.J) before adding it.
	/// </summary>
	internal static class CUE
	{
		public static Key16 J(ITableRefShapeMark markTable)
		{
			return markTable.GetNextFreeKey();
		}
	}
}
