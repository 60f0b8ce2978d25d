using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CAG.J(item, value) and CAG.WH(item, value) are item.LinkingRowPosition
	/// = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its LinkingRowPosition into the target through them
	/// in UC and puts the recorded value back through them in Process, as its comments say ("copies every
	/// stored field into the target through its setters").
	/// </summary>
	internal static class CAG
	{
		public static void J(ITableItemRefFabricPiece item, LinkingRowPositionKind value)
		{
			item.LinkingRowPosition = value;
		}

		public static void WH(ITableItemRefFabricPiece item, LinkingRowPositionKind value)
		{
			item.LinkingRowPosition = value;
		}
	}
}
