using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HAG.J(item, value) and HAG.WH(item, value) are item.RotationAngle =
	/// value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its RotationAngle into the target through them in UC
	/// and puts the recorded value back through them in Process, as its comments say ("copies every stored
	/// field into the target through its setters").
	/// </summary>
	internal static class HAG
	{
		public static void J(ITableItemRefFabricPiece item, int value)
		{
			item.RotationAngle = value;
		}

		public static void WH(ITableItemRefFabricPiece item, int value)
		{
			item.RotationAngle = value;
		}
	}
}
