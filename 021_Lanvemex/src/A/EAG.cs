using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EAG.J(item, value) and EAG.WH(item, value) are
	/// item.StitchDensityPatternKey = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its
	/// StitchDensityPatternKey into the target through them in UC and puts the recorded value back through
	/// them in Process, as its comments say ("copies every stored field into the target through its
	/// setters").
	/// </summary>
	internal static class EAG
	{
		public static void J(ITableItemRefFabricPiece item, Key16 value)
		{
			item.StitchDensityPatternKey = value;
		}

		public static void WH(ITableItemRefFabricPiece item, Key16 value)
		{
			item.StitchDensityPatternKey = value;
		}
	}
}
