using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RPHH.J(first, second) is Tuple.Create(first, second): the key ShapeToForm groups an element's shape lines
	/// by, "the pair of values read from each line's data" (JPHH, VPHH its two values).
	/// </summary>
	internal static class RPHH
	{
		public static Tuple<T1, T2> J<T1, T2>(T1 first, T2 second)
		{
			return Tuple.Create(first, second);
		}
	}
}
