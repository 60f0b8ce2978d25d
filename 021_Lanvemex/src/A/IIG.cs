using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IIG.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back, beside LIG.J's old value for undo (the table items' Process, TableItemRefYarnMeasureWheel and TableItemRefFabricPiece).
	/// </summary>
	internal static class IIG
	{
		public static MultiStepSide J(IDataTaskRef<MultiStepSide> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
