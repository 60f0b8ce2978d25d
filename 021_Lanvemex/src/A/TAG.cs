using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TAG.J(item, value) and TAG.WH(item, value) are item.GaugeId = value:
	/// the fabric piece item (A/TableItemRefFabricPiece.cs) copies its GaugeId into the target through them in UC and puts the
	/// recorded value back through them in Process, as its comments say ("copies every stored field into
	/// the target through its setters").
	/// </summary>
	internal static class TAG
	{
		public static void J(ITableItemRefFabricPiece item, byte value)
		{
			item.GaugeId = value;
		}

		public static void WH(ITableItemRefFabricPiece item, byte value)
		{
			item.GaugeId = value;
		}
	}
}
