using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OPG.J(item, value) and OPG.WH(item, value) are item.Description =
	/// value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its Description into the target through them in UC
	/// and puts the recorded value back through them in Process, as its comments say ("copies every stored
	/// field into the target through its setters").
	/// </summary>
	internal static class OPG
	{
		public static void J(ITableItemRefFabricPiece item, string value)
		{
			item.Description = value;
		}

		public static void WH(ITableItemRefFabricPiece item, string value)
		{
			item.Description = value;
		}
	}
}
