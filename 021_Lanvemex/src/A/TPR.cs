using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TPR.J(a, b) is Math.Max(a, b): a step's cost is the larger of the
	/// cost so far and the step's own deviation, so the search keeps the path whose worst deviation is
	/// least (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class TPR
	{
		public static ushort J(ushort a, ushort b)
		{
			return Math.Max(a, b);
		}
	}
}
