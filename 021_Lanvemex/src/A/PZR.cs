using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PZR.J(tables, kind) is tables.IsExisting(kind): BrushMapping.GetTable asks it
	/// before taking the table of that kind (HZR).
	/// </summary>
	internal static class PZR
	{
		public static bool J(ITableData tables, TableKind kind)
		{
			return tables.IsExisting(kind);
		}
	}
}
