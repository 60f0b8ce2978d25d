using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// The lines of one side of a rasterized shape element (<c>RasterizeShapeElement.amu</c> the left, <c>RasterizeShapeElement.amv</c>
	/// the right), in their order from the side's origin. As the RasterizeShapeElement pieces call it:
	/// <c>Items</c> (and its other name <c>J</c>, which RasterizeShapeElement.ClosuresAndIterators walks) the lines, <c>Add</c> a
	/// line appended (RasterizeShapeElement.CutEdgeAndFill's CloseLines closing line), <c>Find</c> the line of a key (RasterizeShapeElement.CutEdgeAndFill's
	/// FindLine, the left side asked first), <c>StartItem</c> the side's first line, <c>Origin</c>
	/// where the side starts, <c>Update</c> the lines laid end to end again from the origin (RasterizeShapeElement.CutEdgeAndFill's
	/// UpdateLines).
	/// </summary>
	internal sealed class MVV
	{
		private readonly List<FVV> lines = new List<FVV>();

		public Position<int> Origin { get; set; }

		public IEnumerable<FVV> Items => lines;

		public IEnumerable<FVV> J => Items;

		public int Count => lines.Count;

		public MVV()
		{
		}

		/// <summary>The side of an element (ShapeGroup's <c>new ShapeSideLines(this)</c>).</summary>
		public MVV(IRasterizeShapeElement element)
		{
			Element = element;
		}

		public IRasterizeShapeElement Element { get; }

		/// <summary>ShapeGroup's name of the lines.</summary>
		public IEnumerable<FVV> Lines => Items;

		/// <summary>The side's direction, as DetectDirection finds it; none until then.</summary>
		public VDV Direction { get; set; }

		/// <summary>The side's lines in the order of their keys (ShapeGroup sorts each side after building it).</summary>
		public void Sort()
		{
			List<FVV> sorted = lines.OrderBy(l => l.Key.Key).ToList();
			lines.Clear();
			lines.AddRange(sorted);
		}

		/// <summary>The lines laid out again from the side's origin (ShapeGroup's name of Update).</summary>
		public void UpdateBounds()
		{
			Update();
		}

		/// <summary>
		/// Finds the side's direction from its first line's start to its last line's end: increasing
		/// where the side ends farther from the origin than it starts, decreasing where nearer, none
		/// where both lie on one column.
		/// </summary>
		public void DetectDirection()
		{
			if (lines.Count == 0)
			{
				Direction = VDV.None;
				return;
			}
			int startX = lines[0].StartPoint.X;
			int endX = lines[lines.Count - 1].EndPoint.X;
			Direction = endX == startX ? VDV.None : (System.Math.Abs(endX - Origin.X) > System.Math.Abs(startX - Origin.X) ? VDV.Increasing : VDV.Decreasing);
		}

		/// <summary>The side's line points in order: each line's start, then the last line's end.</summary>
		public IEnumerable<Position<int>> GetPoints()
		{
			foreach (FVV line in lines)
			{
				yield return line.StartPoint;
			}
			if (lines.Count > 0)
			{
				yield return lines[lines.Count - 1].EndPoint;
			}
		}

		/// <summary>Where the side starts (ShapeElementRasterizer's name of the origin).</summary>
		public Position<int> StartPosition => Origin;

		public FVV GetLastLine()
		{
			return lines.LastOrDefault();
		}

		/// <summary>The box of the side's line points.</summary>
		public ShapeBoundingBox GetBoundingBox()
		{
			ShapeBoundingBox box = new ShapeBoundingBox();
			foreach (FVV line in lines)
			{
				box.Add(line.StartPoint);
				box.Add(line.EndPoint);
			}
			return box;
		}

		/// <summary>The side moved by an offset: its origin, then its lines laid out from it.</summary>
		public void Move(Position<int> offset)
		{
			Origin = new Position<int>(Origin.X + offset.X, Origin.Y + offset.Y);
			Update();
		}

		/// <summary>The side stretched by a size: its last line made longer by it, the lines laid out again.</summary>
		public void Stretch(Dimension<int> delta)
		{
			FVV last = lines.LastOrDefault();
			if (last != null)
			{
				last.Width += delta.Width;
				last.Height += delta.Height;
				Update();
			}
		}

		public void Add(FVV line)
		{
			lines.Add(line);
		}

		public FVV Find(Key16 key)
		{
			return lines.FirstOrDefault(l => l.Key.Key == key.Key);
		}

		public FVV Find(ushort key)
		{
			return Find(new Key16(key));
		}

		/// <summary>
		/// The line at a point key: the line ending there, or, asked for the start, the line after
		/// it, which starts there (RasterizeShapeElement.CutEdgeAndFill's anchors pick a line's start or end point by it).
		/// </summary>
		public FVV Find(Key16 key, bool isStart)
		{
			int index = lines.FindIndex(l => l.Key.Key == key.Key);
			if (index < 0)
			{
				return null;
			}
			if (!isStart)
			{
				return lines[index];
			}
			return index + 1 < lines.Count ? lines[index + 1] : null;
		}

		public FVV StartItem()
		{
			return lines.FirstOrDefault();
		}

		public void Update()
		{
			Position<int> point = Origin;
			foreach (FVV line in lines)
			{
				line.StartPoint = point;
				point = line.EndPoint;
			}
		}
	}
}
