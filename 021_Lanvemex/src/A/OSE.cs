using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OSE.J(fabricPiece, kind) sets item.ShapeKind: the template 73, the
	/// readable copy of the pooled template 77, sets the fabric piece's ShapeKind at the same step.
	/// </summary>
	internal static class OSE
	{
		public static void J(ITableItemRefFabricPiece item, SingleShapeKind kind)
		{
			item.ShapeKind = kind;
		}
	}
}
