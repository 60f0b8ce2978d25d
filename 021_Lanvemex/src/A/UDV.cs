using System;
using System.Collections.Generic;
using System.Diagnostics;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// The outline rasterizer of the shape rasterizer (RasterizeShapeElement.WideningAndFillOptions's actb: <c>new UDV(ams)</c>). It takes
	/// the element's side, bounds, origin and direction and gives them back as it leaves them, takes
	/// a step kind (FIZ) and the element's side lines, traces a message, and gives the element's cell
	/// grid (<see cref="GVV"/>) with its first and last row. Its outline is a plain
	/// one: each line from its start to its end point, a cell a row, marked with the line's key as
	/// the left or right edge by its half (a flat line as the top edge), the bounds widened to the
	/// cells marked. The inside of the cells is left to the element's fill (RasterizeShapeElement.CutEdgeAndFill's Fill).
	/// </summary>
	internal sealed class UDV
	{
		private readonly OVV state;

		private readonly List<FVV> lines = new List<FVV>();

		public UDV(OVV state)
		{
			this.state = state;
		}

		public JDV Boundary { get; set; }

		/// <summary>The lowest, leftmost rasterized corner (RasterizeShapeElement's amj).</summary>
		public Position<int> Lowest { get; set; }

		/// <summary>The highest, rightmost rasterized corner (RasterizeShapeElement's amk).</summary>
		public Position<int> Highest { get; set; }

		public Position<int> Origin { get; set; }

		public VDV Direction { get; set; }

		public RDV StepKind { get; set; }

		/// <summary>Takes the lines of one side of the element.</summary>
		public void Add(MVV side)
		{
			lines.AddRange(side.Items);
		}

		public void J(string message)
		{
			Trace.WriteLine(message);
		}

		public void J(out GVV[,] grid, out int firstRow, out int lastRow, RasterizeShapeElement element)
		{
			int rows = state.TargetHeight;
			int columns = state.TargetWidth;
			foreach (FVV line in lines)
			{
				rows = Math.Max(rows, Math.Max(line.StartPoint.Y, line.EndPoint.Y) + 1);
				columns = Math.Max(columns, Math.Max(line.StartPoint.X, line.EndPoint.X) + 1);
			}
			grid = new GVV[rows, columns];
			int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
			foreach (FVV line in lines)
			{
				Position<int> start = line.StartPoint;
				Position<int> end = line.EndPoint;
				int steps = Math.Max(Math.Abs(end.Y - start.Y), Math.Abs(end.X - start.X));
				for (int step = 0; step <= steps; step++)
				{
					int x = steps == 0 ? start.X : start.X + (end.X - start.X) * step / steps;
					int y = steps == 0 ? start.Y : start.Y + (end.Y - start.Y) * step / steps;
					if (x < 0 || y < 0)
					{
						continue;
					}
					if (start.Y == end.Y)
					{
						grid[y, x].topKey = line.Key.Key;
					}
					else if (line.IsRightHalf)
					{
						grid[y, x].rightKey = line.Key.Key;
					}
					else
					{
						grid[y, x].leftKey = line.Key.Key;
					}
					minX = Math.Min(minX, x);
					minY = Math.Min(minY, y);
					maxX = Math.Max(maxX, x);
					maxY = Math.Max(maxY, y);
				}
			}
			if (minX == int.MaxValue)
			{
				firstRow = -1;
				lastRow = -1;
				return;
			}
			Lowest = new Position<int>(minX, minY);
			Highest = new Position<int>(maxX, maxY);
			firstRow = minY;
			lastRow = maxY;
		}
	}
}
