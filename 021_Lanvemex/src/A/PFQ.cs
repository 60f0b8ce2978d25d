using System;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PFQ.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the fabric piece item's Process (A/TableItemRefFabricPiece.cs) takes it when the process type is 0 (Undo), its
	/// partner AFQ.J the new value on redo, as JNQ/YNQ do for a key.
	/// </summary>
	internal static class PFQ
	{
		public static Guid J(IDataTaskRef<Guid> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
