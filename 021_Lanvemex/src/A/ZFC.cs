namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZFC.J(ref value, other) is value.Equals(other): a yarn table page lists percentages and a summary row only when the shape's weight is not 0.
	/// </summary>
	internal static class ZFC
	{
		public static bool J(ref double value, double other)
		{
			return value.Equals(other);
		}
	}
}
