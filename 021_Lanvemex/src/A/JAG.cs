using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JAG.J(item, value) and JAG.WH(item, value) are item.DistanceLeftRight
	/// = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its DistanceLeftRight into the target through them
	/// in UC and puts the recorded value back through them in Process, as its comments say ("copies every
	/// stored field into the target through its setters").
	/// </summary>
	internal static class JAG
	{
		public static void J(ITableItemRefFabricPiece item, ushort value)
		{
			item.DistanceLeftRight = value;
		}

		public static void WH(ITableItemRefFabricPiece item, ushort value)
		{
			item.DistanceLeftRight = value;
		}
	}
}
