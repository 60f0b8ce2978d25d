using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VPHH.J(pair) is pair.Item2, the second grouping value of ShapeToForm's shape line groups (RPHH).
	/// </summary>
	internal static class VPHH
	{
		public static T2 J<T1, T2>(Tuple<T1, T2> pair)
		{
			return pair.Item2;
		}
	}
}
