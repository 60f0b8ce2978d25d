using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YVL.J(node, value) is node.Description = value: the auxiliary take-down
	/// node's CopyTo (TableItemRefNodeTakeDownAuxiliary) gives its description to the target with it, and the dampening data import sets a
	/// node's value read from the file; the racking correction item's LoadLegacy (TableItemRefRackingCorrection) its main node's (both
	/// nodes take the description from ITableItemRefNodeBase).
	/// </summary>
	internal static class YVL
	{
		public static void J(ITableItemRefNodeBase node, string value)
		{
			node.Description = value;
		}
	}
}
