using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RAG.J(item, value) and RAG.WH(item, value) are
	/// item.CountOfPiecesToKnit = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its CountOfPiecesToKnit
	/// into the target through them in UC and puts the recorded value back through them in Process, as its
	/// comments say ("copies every stored field into the target through its setters").
	/// </summary>
	internal static class RAG
	{
		public static void J(ITableItemRefFabricPiece item, ushort value)
		{
			item.CountOfPiecesToKnit = value;
		}

		public static void WH(ITableItemRefFabricPiece item, ushort value)
		{
			item.CountOfPiecesToKnit = value;
		}
	}
}
