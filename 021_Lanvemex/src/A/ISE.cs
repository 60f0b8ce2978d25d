using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ISE.J(fabricPiece, row) sets item.LinkingRow: the template 73, the
	/// readable copy of the pooled template 77, gives the same row (145242) to LinkingRow.
	/// </summary>
	internal static class ISE
	{
		public static void J(ITableItemRefFabricPiece item, UnionKeyOrId row)
		{
			item.LinkingRow = row;
		}
	}
}
