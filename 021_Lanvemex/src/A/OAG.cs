using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OAG.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is 0 (Undo), its
	/// partner BAG.J the new value on redo, as JNQ/YNQ do for a key.
	/// </summary>
	internal static class OAG
	{
		public static SingleShapeKind J(IDataTaskRef<SingleShapeKind> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
