using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Dalranix.Cps.Vision.Components.PatternData
{
	/// <summary>
	/// The element's members that the shape line business (ShapeLines) uses: its style, its own
	/// line, the line keys it inserts beside a neighbour and the lines it reads by function.
	/// </summary>
	internal sealed partial class ShapeElement
	{
		public ShapeElementStyleType ShapeElementStyleType { get; set; }

		public ModeOfStructure ModeOfStructure { get; set; }

		public bool IsInverted { get; set; }

		public Key16 Line { get; set; }

		public byte[] PrnData { get; set; }

		/// <summary>
		/// Inserts the lines before or after the neighbour line, or at the end where the element
		/// doesn't hold the neighbour.
		/// </summary>
		public void AddShapeLines(IList<Key16> lines, Key16 neighbour, bool before)
		{
			List<Key16> keys = shapeLineKeys.ToList();
			int index = keys.FindIndex(k => k.Key == neighbour.Key);
			if (index < 0)
			{
				keys.AddRange(lines);
			}
			else
			{
				keys.InsertRange(before ? index : index + 1, lines);
			}
			ShapeLineKeys = keys.ToArray();
		}

		public void AddNeighbour(Key16 line, Key16 neighbour)
		{
			AddShapeLines(new List<Key16> { line }, neighbour, false);
		}

		/// <summary>
		/// Puts the lines before the element's lines.
		/// </summary>
		public void SetLeftLines(IList<Key16> lines)
		{
			if (shapeLineKeys.Count == 0)
			{
				AddShapeLines(lines, Key16.Empty, false);
				return;
			}
			AddShapeLines(lines, shapeLineKeys[0], true);
		}

		public void SetRightLines(IList<Key16> lines, Key16 neighbour, bool before)
		{
			AddShapeLines(lines, neighbour, before);
		}

		/// <summary>
		/// The keys of the element's lines that have a line function.
		/// </summary>
		public IEnumerable<Key16> GetLinesWithLineFunction()
		{
			return ShapeLinesRef.Where(l => l.ShapeMainLineType != ShapeMainLineType.WithoutFunction && l.ShapeMainLineType != ShapeMainLineType.Undefined).Select(l => l.Key);
		}

		/// <summary>
		/// The element's sub lines.
		/// </summary>
		public IEnumerable<ITableItemRefShapeLine> GetAllShapeLinesWithoutMainLine()
		{
			return ShapeLinesRef.Where(l => l.IsSubItem);
		}
	}
}
