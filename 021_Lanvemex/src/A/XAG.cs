using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XAG.J(item, value) and XAG.WH(item, value) are item.KnittingTechnology
	/// = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its KnittingTechnology into the target through them
	/// in UC and puts the recorded value back through them in Process, as its comments say ("copies every
	/// stored field into the target through its setters").
	/// </summary>
	internal static class XAG
	{
		public static void J(ITableItemRefFabricPiece item, KnittingTechnology value)
		{
			item.KnittingTechnology = value;
		}

		public static void WH(ITableItemRefFabricPiece item, KnittingTechnology value)
		{
			item.KnittingTechnology = value;
		}
	}
}
