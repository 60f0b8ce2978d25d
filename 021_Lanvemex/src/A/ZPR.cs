namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZPR.J(array, i, j, value) writes array[i, j] of a two-dimensional
	/// array: the cost of a search state (ApproximationOfPolylineWithRepeatedLines), read back by FPR.
	/// </summary>
	internal static class ZPR
	{
		public static void J<T>(T[,] array, int i, int j, T value)
		{
			array[i, j] = value;
		}
	}
}
