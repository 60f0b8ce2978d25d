using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CRK.J(node) is node.Description: GetDescription and LoadLegacy (TableItemRefRackingCorrection) read the region and main node's description,
	/// as the auxiliary take-down item reads node.Description.
	/// </summary>
	internal static class CRK
	{
		public static string J(ITableItemRefNodeRackingCorrection node)
		{
			return node.Description;
		}
	}
}
