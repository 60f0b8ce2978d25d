using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YVL.J(node, value) is node.Description = value: the auxiliary take-down
	/// node's CopyTo (UVD) gives its description to the target with it, and the dampening data import sets a
	/// node's value read from the file.
	/// </summary>
	internal static class YVL
	{
		public static void J(ITableItemRefNodeTakeDownAuxiliary node, string value)
		{
			node.Description = value;
		}
	}
}
