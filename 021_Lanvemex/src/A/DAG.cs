using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DAG.J(item, value) and DAG.WH(item, value) are item.IsShowAndUseShape
	/// = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its IsShowAndUseShape into the target through them
	/// in UC and puts the recorded value back through them in Process, as its comments say ("copies every
	/// stored field into the target through its setters").
	/// </summary>
	internal static class DAG
	{
		public static void J(ITableItemRefFabricPiece item, bool value)
		{
			item.IsShowAndUseShape = value;
		}

		public static void WH(ITableItemRefFabricPiece item, bool value)
		{
			item.IsShowAndUseShape = value;
		}
	}
}
