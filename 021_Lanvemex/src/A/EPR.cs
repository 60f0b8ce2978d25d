namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EPR.J(array, i, j) reads array[i, j] of a two-dimensional array:
	/// the queue node of a search state, null where none was queued
	/// (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class EPR
	{
		public static T J<T>(T[,] array, int i, int j)
		{
			return array[i, j];
		}
	}
}
