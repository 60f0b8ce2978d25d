using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HBG.J(table, key) is table.HasSubItems(key): IsCurveStart, for a line
	/// that is not a sub line (CBG.J), "decides from this item's key" whether it starts a curve: a main
	/// line that has sub lines.
	/// </summary>
	internal static class HBG
	{
		public static bool J(ITableRefShapeLine table, Key16 key)
		{
			return table.HasSubItems(key);
		}
	}
}
