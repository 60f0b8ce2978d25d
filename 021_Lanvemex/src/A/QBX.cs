using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QBX.J(mark, row) sets mark.TextRow: the template 73, the readable
	/// copy of the pooled template 77, gives the same row (145686) to TextRow.
	/// </summary>
	internal static class QBX
	{
		public static void J(ITableItemRefShapeMark mark, UnionKeyOrId row)
		{
			mark.TextRow = row;
		}
	}
}
