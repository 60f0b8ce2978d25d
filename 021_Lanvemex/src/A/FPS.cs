using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FPS.J(pair) is pair.Item1: SingleShapeBusiness.DependentGradingPoints.cs takes the reference shape
	/// line from it and the item's line from EPS (Item2) of the pair its lookup returns.
	/// </summary>
	internal static class FPS
	{
		public static T1 J<T1, T2>(Tuple<T1, T2> pair)
		{
			return pair.Item1;
		}
	}
}
