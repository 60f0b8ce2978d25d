using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AAG.J(item, value) and AAG.WH(item, value) are
	/// item.UnevenNumberedWidth = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its UnevenNumberedWidth
	/// into the target through them in UC and puts the recorded value back through them in Process, as its
	/// comments say ("copies every stored field into the target through its setters").
	/// </summary>
	internal static class AAG
	{
		public static void J(ITableItemRefFabricPiece item, short value)
		{
			item.UnevenNumberedWidth = value;
		}

		public static void WH(ITableItemRefFabricPiece item, short value)
		{
			item.UnevenNumberedWidth = value;
		}
	}
}
