using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FC.Abs(difference) is Math.Abs: the catch fixer's margin (SingleShapeBusiness's
	/// SetMargeAutoStitch) takes the distance of two points' coordinates with it.
	/// </summary>
	internal static class FC
	{
		public static double Abs(double value)
		{
			return Math.Abs(value);
		}
	}
}
