using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VTK.J(item, key) and VTK.WH(item, key) are item.CreateNode(key): UC
	/// and LoadCurrent of the racking correction item (TableItemRefRackingCorrection), as the auxiliary take-down item calls
	/// other.CreateNode(subNode.Key) and this.CreateNode(key) there.
	/// </summary>
	internal static class VTK
	{
		public static ITableItemRefNodeRackingCorrection J(TableItemRefRackingCorrection item, Key16 key)
		{
			return item.CreateNode(key);
		}

		public static ITableItemRefNodeRackingCorrection WH(TableItemRefRackingCorrection item, Key16 key)
		{
			return item.CreateNode(key);
		}
	}
}
