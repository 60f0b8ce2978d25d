using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LCR.J(a, b) is Math.Max(a, b): a count kept at least 1 before a
	/// division (RasterizeShapeElement, SingleShapeBusiness) and the last of two indices (RasterizeShapeElement's Last).
	/// </summary>
	internal static class LCR
	{
		public static int J(int a, int b)
		{
			return Math.Max(a, b);
		}
	}
}
