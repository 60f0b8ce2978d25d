using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UMK.J(node, value) is node.TakeDownAuxiliaryOpenInstruction = value: the auxiliary take-down
	/// node's Process (TableItemRefNodeTakeDownAuxiliary) replays an undo step of its open instruction through the setter, in the case of that property.
	/// </summary>
	internal static class UMK
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, TakeDownAuxiliaryOpenInstruction? value)
		{
			node.TakeDownAuxiliaryOpenInstruction = value;
		}
	}
}
