using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LKM.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the table items' Process take it on undo (TableItemRefYarnMeasureWheel: "processType == Undo ? LKM.J : IKM.J", TableItemRefFabricPiece:
	/// process type 0), its partner IKM.J the new value on redo.
	/// </summary>
	internal static class LKM
	{
		public static short J(IDataTaskRef<short> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
