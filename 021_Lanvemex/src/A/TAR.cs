using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TAR.J(a, b) is Math.Min(a, b): the first of two indices (RasterizeShapeElement.PatternWriting's First, beside Last, which is LCR's Math.Max) and the last row clamped to the form's last row (RasterizeShapeElement.WideningAndFillOptions's actb).
	/// </summary>
	internal static class TAR
	{
		public static int J(int a, int b)
		{
			return Math.Min(a, b);
		}
	}
}
