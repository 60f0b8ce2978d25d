using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IBY.J(array) is array.Clone(): RasterizeShapeElement.Steppings and RasterizeShapeElement.cs cast its result back to the row's own array type (FKey16[], ShapeFlags[]) and copy the changed copy back with OFZ.
	/// </summary>
	internal static class IBY
	{
		public static object J(Array array)
		{
			return array.Clone();
		}
	}
}
