using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CKK.J(node, value) is node.Pressure = value: the auxiliary take-down
	/// node's Process (TableItemRefNodeTakeDownAuxiliary) replays an undo step of its pressure through the setter, in the case of that property.
	/// </summary>
	internal static class CKK
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, byte? value)
		{
			node.Pressure = value;
		}
	}
}
