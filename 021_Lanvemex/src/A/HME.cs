using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HME.J(rows, row) sets rows.StartRow: the template 73, the readable
	/// copy of the pooled template 77, gives the same row (145096) to StartRow.
	/// </summary>
	internal static class HME
	{
		public static void J(IProtectionRowsRef rows, UnionKeyOrId row)
		{
			rows.StartRow = row;
		}
	}
}
