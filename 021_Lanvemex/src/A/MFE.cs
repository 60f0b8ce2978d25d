using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MFE.J(fabricPiece) is item.ProtectionRowsRef: the template 73, the
	/// readable copy of the pooled template 77, takes the protection rows (NewProtectionRows, the
	/// piece's own) at the same step.
	/// </summary>
	internal static class MFE
	{
		public static IProtectionRowsRef J(ITableItemRefFabricPiece item)
		{
			return item.ProtectionRowsRef;
		}
	}
}
