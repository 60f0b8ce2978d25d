using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YAG.J(item, value) and YAG.WH(item, value) are
	/// item.IsShapeWithSeparation = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its
	/// IsShapeWithSeparation into the target through them in UC and puts the recorded value back through
	/// them in Process, as its comments say ("copies every stored field into the target through its
	/// setters").
	/// </summary>
	internal static class YAG
	{
		public static void J(ITableItemRefFabricPiece item, bool value)
		{
			item.IsShapeWithSeparation = value;
		}

		public static void WH(ITableItemRefFabricPiece item, bool value)
		{
			item.IsShapeWithSeparation = value;
		}
	}
}
