using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZAG.J(item, value) and ZAG.WH(item, value) are
	/// item.StitchDensityStartKey = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its
	/// StitchDensityStartKey into the target through them in UC and puts the recorded value back through
	/// them in Process, as its comments say ("copies every stored field into the target through its
	/// setters").
	/// </summary>
	internal static class ZAG
	{
		public static void J(ITableItemRefFabricPiece item, Key16 value)
		{
			item.StitchDensityStartKey = value;
		}

		public static void WH(ITableItemRefFabricPiece item, Key16 value)
		{
			item.StitchDensityStartKey = value;
		}
	}
}
