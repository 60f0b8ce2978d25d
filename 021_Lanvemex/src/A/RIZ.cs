namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RIZ.J(grid, row, column) is grid[row, column]: RasterizeShapeElement.WideningAndFillOptions reads a cell of the rasterizer's grid (amy), which it indexes [row, column] beside the call.
	/// </summary>
	internal static class RIZ
	{
		public static GVV J(GVV[,] grid, int row, int column)
		{
			return grid[row, column];
		}
	}
}
