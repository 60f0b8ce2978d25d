using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PKK.J(node, value) is node.Description = value: the auxiliary take-down
	/// node's Process (TableItemRefNodeTakeDownAuxiliary) replays an undo step of its description through the setter, in the case of that property.
	/// </summary>
	internal static class PKK
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, string value)
		{
			node.Description = value;
		}
	}
}
