using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MDK.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back, beside QDK.J's old value for undo (the table items' Process, TableItemRefYarnMeasureWheel and TableItemRefFabricPiece).
	/// </summary>
	internal static class MDK
	{
		public static ShapeNarrowingLook J(IDataTaskRef<ShapeNarrowingLook> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
