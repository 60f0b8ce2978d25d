using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FYL.J(node, value) is node.TakeDownAuxiliaryOpenInstruction = value: the auxiliary take-down
	/// node's CopyTo (TableItemRefNodeTakeDownAuxiliary) gives its open instruction to the target with it, and the dampening data import sets a
	/// node's value read from the file.
	/// </summary>
	internal static class FYL
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, TakeDownAuxiliaryOpenInstruction? value)
		{
			node.TakeDownAuxiliaryOpenInstruction = value;
		}
	}
}
