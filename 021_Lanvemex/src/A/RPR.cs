using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RPR.J(value) is Math.Abs(value): a stitch or row count taken as a
	/// size (SingleShapeBusiness, RasterizeShapeElement).
	/// </summary>
	internal static class RPR
	{
		public static int J(int value)
		{
			return Math.Abs(value);
		}
	}
}
