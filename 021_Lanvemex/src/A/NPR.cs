namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NPR.J(array, i, j, value) writes array[i, j] of a two-dimensional
	/// array: the queue node of a search state (ApproximationOfPolylineWithRepeatedLines), read back by
	/// EPR.
	/// </summary>
	internal static class NPR
	{
		public static void J<T>(T[,] array, int i, int j, T value)
		{
			array[i, j] = value;
		}
	}
}
