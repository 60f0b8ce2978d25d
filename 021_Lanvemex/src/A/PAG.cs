using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PAG.J(item, value) and PAG.WH(item, value) are
	/// item.LinkingRowStitchLengthKey = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its
	/// LinkingRowStitchLengthKey into the target through them in UC and puts the recorded value back
	/// through them in Process, as its comments say ("copies every stored field into the target through its
	/// setters").
	/// </summary>
	internal static class PAG
	{
		public static void J(ITableItemRefFabricPiece item, Key16 value)
		{
			item.LinkingRowStitchLengthKey = value;
		}

		public static void WH(ITableItemRefFabricPiece item, Key16 value)
		{
			item.LinkingRowStitchLengthKey = value;
		}
	}
}
