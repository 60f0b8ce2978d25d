using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EPS.J(pair) is pair.Item2: SingleShapeBusiness.DependentGradingPoints.cs takes the item's shape line
	/// from it beside the reference line from FPS (Item1).
	/// </summary>
	internal static class EPS
	{
		public static T2 J<T1, T2>(Tuple<T1, T2> pair)
		{
			return pair.Item2;
		}
	}
}
