using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LIG.J(dataTaskRef) is dataTaskRef.OldValue, the value that undo puts
	/// back: the data items' Process take it on undo (as TableItemRefYarnMeasureWheel and TableItemRefFabricPiece take LKM.J's old value), its partner IIG.J the new value on redo.
	/// </summary>
	internal static class LIG
	{
		public static MultiStepSide J(IDataTaskRef<MultiStepSide> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
