using System;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AFQ.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is not 0 (Undo), its
	/// partner PFQ.J the old value, as YNQ/JNQ do for a key.
	/// </summary>
	internal static class AFQ
	{
		public static Guid J(IDataTaskRef<Guid> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
