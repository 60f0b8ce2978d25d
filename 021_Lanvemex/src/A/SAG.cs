using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SAG.J(item, value) and SAG.WH(item, value) are item.FillElementId =
	/// value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its FillElementId into the target through them in UC
	/// and puts the recorded value back through them in Process, as its comments say ("copies every stored
	/// field into the target through its setters").
	/// </summary>
	internal static class SAG
	{
		public static void J(ITableItemRefFabricPiece item, UnionKeyOrId value)
		{
			item.FillElementId = value;
		}

		public static void WH(ITableItemRefFabricPiece item, UnionKeyOrId value)
		{
			item.FillElementId = value;
		}
	}
}
