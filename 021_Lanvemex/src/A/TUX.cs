using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TUX.J(table, key) is table.ContainsKey(key): the shape lines business
	/// (A/ShapeLines.Closures.cs) checks "that the key exists before the lookup, so a missing key yields false".
	/// </summary>
	internal static class TUX
	{
		public static bool J(ITableRefShapeLine table, Key16 key)
		{
			return table.ContainsKey(key);
		}
	}
}
