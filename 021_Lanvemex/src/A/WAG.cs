using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WAG.J(item, value) and WAG.WH(item, value) are
	/// item.VerticalReferenceGradingPointKey = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its
	/// VerticalReferenceGradingPointKey into the target through them in UC and puts the recorded value back
	/// through them in Process, as its comments say ("copies every stored field into the target through its
	/// setters").
	/// </summary>
	internal static class WAG
	{
		public static void J(ITableItemRefFabricPiece item, Key16 value)
		{
			item.VerticalReferenceGradingPointKey = value;
		}

		public static void WH(ITableItemRefFabricPiece item, Key16 value)
		{
			item.VerticalReferenceGradingPointKey = value;
		}
	}
}
