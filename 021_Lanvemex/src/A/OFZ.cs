using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OFZ.J(source, target, length) is Array.Copy(source, target, length): RasterizeShapeElement.Steppings and RasterizeShapeElement.cs copy a row's shape keys and flags, cloned (IBY) and changed, back into the raster row, its own length.
	/// </summary>
	internal static class OFZ
	{
		public static void J(Array source, Array target, int length)
		{
			Array.Copy(source, target, length);
		}
	}
}
