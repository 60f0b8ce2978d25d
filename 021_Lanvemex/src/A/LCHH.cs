namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LCHH.J(pair) is the second value of the pair AIA: the shape lines
	/// business's queries (A/ShapeLines.Closures.cs) pair each line key with a key of its lines (SelectMany into AIA) and
	/// keep the pairs whose second key the given lines hold.
	/// </summary>
	internal static class LCHH
	{
		public static T2 J<T1, T2>(AIA<T1, T2> pair)
		{
			return pair.Second;
		}
	}
}
