using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FQG.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the data items' Process take it on undo (as TableItemRefYarnMeasureWheel and TableItemRefFabricPiece take LKM.J's old value), its partner SQG.J the new value on redo.
	/// </summary>
	internal static class FQG
	{
		public static ShapeOverlapWidthNarrowing J(IDataTaskRef<ShapeOverlapWidthNarrowing> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
