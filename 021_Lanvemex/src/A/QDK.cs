using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QDK.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the data items' Process take it on undo (as TableItemRefYarnMeasureWheel and TableItemRefFabricPiece take LKM.J's old value), its partner MDK.J the new value on redo.
	/// </summary>
	internal static class QDK
	{
		public static ShapeNarrowingLook J(IDataTaskRef<ShapeNarrowingLook> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
