using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HZZ.J(markTable, key) is markTable.Remove(key): RemoveShapeMark
	/// deletes the mark from the mark table after taking its key off the line.
	/// </summary>
	internal static class HZZ
	{
		public static bool J(ITableRefShapeMark markTable, Key16 key)
		{
			return markTable.Remove(key);
		}
	}
}
