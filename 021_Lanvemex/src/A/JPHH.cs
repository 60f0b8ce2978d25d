using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JPHH.J(pair) is pair.Item1, the first grouping value of ShapeToForm's shape line groups (RPHH).
	/// </summary>
	internal static class JPHH
	{
		public static T1 J<T1, T2>(Tuple<T1, T2> pair)
		{
			return pair.Item1;
		}
	}
}
