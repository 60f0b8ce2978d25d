using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WNQ.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is not 0 (Undo), its
	/// partner BXQ.J the old value, as YNQ/JNQ do for a key.
	/// </summary>
	internal static class WNQ
	{
		public static UnionKeyOrId J(IDataTaskRef<UnionKeyOrId> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
