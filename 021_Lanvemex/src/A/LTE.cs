using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTE.J(fabricPiece, key) sets item.StartPointKey: the template 73,
	/// the readable copy of the pooled template 77, sets the fabric piece's StartPointKey at the same
	/// step.
	/// </summary>
	internal static class LTE
	{
		public static void J(ITableItemRefFabricPiece item, Key16 key)
		{
			item.StartPointKey = key;
		}
	}
}
