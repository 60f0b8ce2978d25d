using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PKE.J(rows, row) sets rows.EndRow: the template 73, the readable
	/// copy of the pooled template 77, gives the same row (145169) to EndRow.
	/// </summary>
	internal static class PKE
	{
		public static void J(IProtectionRowsRef rows, UnionKeyOrId row)
		{
			rows.EndRow = row;
		}
	}
}
