using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KJK.J(node, value) is node.Description = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default description in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class KJK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, string value)
		{
			node.Description = value;
		}
	}
}
