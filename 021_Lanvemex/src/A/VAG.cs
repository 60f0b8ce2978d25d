using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VAG.J(item, value) and VAG.WH(item, value) are item.IsPrintShape =
	/// value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its IsPrintShape into the target through them in UC
	/// and puts the recorded value back through them in Process, as its comments say ("copies every stored
	/// field into the target through its setters").
	/// </summary>
	internal static class VAG
	{
		public static void J(ITableItemRefFabricPiece item, bool value)
		{
			item.IsPrintShape = value;
		}

		public static void WH(ITableItemRefFabricPiece item, bool value)
		{
			item.IsPrintShape = value;
		}
	}
}
