using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IKM.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back, beside LKM.J's old value for undo (the table items' Process, TableItemRefYarnMeasureWheel and TableItemRefFabricPiece).
	/// </summary>
	internal static class IKM
	{
		public static short J(IDataTaskRef<short> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
