using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KPE.J(table, key) is table[key]: ShapeToForm takes a line's own density from the density table, as CYZ
	/// takes a table's item.
	/// </summary>
	internal static class KPE
	{
		public static ITableItemRefStitchDensity J(ITableRefStitchDensity table, Key16 key)
		{
			return table[key];
		}
	}
}
