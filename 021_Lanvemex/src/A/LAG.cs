using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LAG.J(item, value) and LAG.WH(item, value) are item.ShapeKind = value:
	/// the fabric piece item (A/TableItemRefFabricPiece.cs) copies its ShapeKind into the target through them in UC and puts
	/// the recorded value back through them in Process, as its comments say ("copies every stored field
	/// into the target through its setters").
	/// </summary>
	internal static class LAG
	{
		public static void J(ITableItemRefFabricPiece item, SingleShapeKind value)
		{
			item.ShapeKind = value;
		}

		public static void WH(ITableItemRefFabricPiece item, SingleShapeKind value)
		{
			item.ShapeKind = value;
		}
	}
}
