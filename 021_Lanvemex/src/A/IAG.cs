using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IAG.J(item, value) and IAG.WH(item, value) are item.ItemColor = value:
	/// the fabric piece item (A/TableItemRefFabricPiece.cs) copies its ItemColor into the target through them in UC and puts
	/// the recorded value back through them in Process, as its comments say ("copies every stored field
	/// into the target through its setters").
	/// </summary>
	internal static class IAG
	{
		public static void J(ITableItemRefFabricPiece item, DataColor value)
		{
			item.ItemColor = value;
		}

		public static void WH(ITableItemRefFabricPiece item, DataColor value)
		{
			item.ItemColor = value;
		}
	}
}
