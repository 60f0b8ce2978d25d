using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNK.J(item, flag) is item.IsUsed = flag: the legacy loads of the row
	/// range mark (A/TableItemRefRowRangeMark.cs), the TableItemRefFabricPiece item ("showAndUseShape") and the parameter item TableItemRefRackingCorrection set the one flag
	/// their base, the table item base FJD, holds for it.
	/// </summary>
	internal static class DNK
	{
		public static void J(FJD item, bool flag)
		{
			item.IsUsed = flag;
		}
	}
}
