using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VTY.J(array, dimension) is array.GetLength(dimension): the bounds
	/// of the loops that fill a cell's costs (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class VTY
	{
		public static int J(Array array, int dimension)
		{
			return array.GetLength(dimension);
		}
	}
}
