using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BAG.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is not 0 (Undo), its
	/// partner OAG.J the old value, as YNQ/JNQ do for a key.
	/// </summary>
	internal static class BAG
	{
		public static SingleShapeKind J(IDataTaskRef<SingleShapeKind> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
