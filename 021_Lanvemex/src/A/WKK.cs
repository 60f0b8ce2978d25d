using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WKK.J(node, value) is node.SystemNumber = value: the auxiliary take-down
	/// node's Process (TableItemRefNodeTakeDownAuxiliary) replays an undo step of its system number through the setter, in the case of that property.
	/// </summary>
	internal static class WKK
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, byte? value)
		{
			node.SystemNumber = value;
		}
	}
}
