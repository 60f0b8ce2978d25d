using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DSE.J(fabricPiece, key) sets item.FabricKey: the template 73, the
	/// readable copy of the pooled template 77, gives the same key (143775) to FabricKey.
	/// </summary>
	internal static class DSE
	{
		public static void J(ITableItemRefFabricPiece item, Key16 key)
		{
			item.FabricKey = key;
		}
	}
}
