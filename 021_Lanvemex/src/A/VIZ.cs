using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VIZ.J(action, row, column) is action(row, column): RasterizeShapeElement.WideningAndFillOptions's fill hands each cell to its colour, product and knitting element writers.
	/// </summary>
	internal static class VIZ
	{
		public static void J(Action<int, int> action, int row, int column)
		{
			action(row, column);
		}
	}
}
