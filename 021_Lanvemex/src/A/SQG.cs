using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SQG.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back, beside FQG.J's old value for undo (the table items' Process, TableItemRefYarnMeasureWheel and TableItemRefFabricPiece).
	/// </summary>
	internal static class SQG
	{
		public static ShapeOverlapWidthNarrowing J(IDataTaskRef<ShapeOverlapWidthNarrowing> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
