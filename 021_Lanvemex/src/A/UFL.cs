using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UFL.J(node) is node.Description: the racking correction item's IsEqual (TableItemRefRackingCorrection) compares the main nodes' descriptions last,
	/// as the auxiliary take-down item reads node.Description.
	/// </summary>
	internal static class UFL
	{
		public static string J(ITableItemRefNodeRackingCorrection node)
		{
			return node.Description;
		}
	}
}
