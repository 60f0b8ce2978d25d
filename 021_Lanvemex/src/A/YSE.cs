using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YSE.J(fabricPiece, position) sets item.LinkingRowPosition: the
	/// template 73, the readable copy of the pooled template 77, sets the fabric piece's
	/// LinkingRowPosition at the same step.
	/// </summary>
	internal static class YSE
	{
		public static void J(ITableItemRefFabricPiece item, LinkingRowPositionKind position)
		{
			item.LinkingRowPosition = position;
		}
	}
}
