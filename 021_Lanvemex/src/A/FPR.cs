namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FPR.J(array, i, j) reads array[i, j] of a two-dimensional array:
	/// the cost of a search state in ApproximationOfPolylineWithRepeatedLines.
	/// </summary>
	internal static class FPR
	{
		public static T J<T>(T[,] array, int i, int j)
		{
			return array[i, j];
		}
	}
}
