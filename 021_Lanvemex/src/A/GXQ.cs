using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXQ.J(dataTaskRef) is dataTaskRef.NewValue, the value that redo puts
	/// back, beside KXQ.J's old value for undo (the table items' Process, TableItemRefYarnMeasureWheel and TableItemRefFabricPiece).
	/// </summary>
	internal static class GXQ
	{
		public static ushort J(IDataTaskRef<ushort> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
