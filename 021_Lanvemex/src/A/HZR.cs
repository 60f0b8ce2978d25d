using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HZR.J(tables, kind) is tables.TableOf&lt;ITable&gt;(kind): the table of that
	/// kind, which BrushMapping.GetTable returns once PZR found it.
	/// </summary>
	internal static class HZR
	{
		public static ITable J(ITableData tables, TableKind kind)
		{
			return tables.TableOf<ITable>(kind);
		}
	}
}
