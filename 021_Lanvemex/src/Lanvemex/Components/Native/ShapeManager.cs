/*
 * Records a shape outline, drawn one cell side at a time on a grid sized to the pattern plus its
 * rapport margins, and turns it into marking arrays and per-needle symbols. A caller places the
 * cursor with SetStartPosition, then feeds border steps to SetShape. SetShape moves the cursor
 * according to the form tool and the side drawn last, then stores the side and the shape's key in
 * the grid cell. SetShapeEndPosition moves and marks cells the same way but tags them ShapeEnd.
 * Both keep first/last as the bounding box of the cells visited. GetShapeMarkings copies that box
 * into an array and then rewrites first/last, and WriteDataInPattern and WriteShapeGridToFile walk
 * first/last, so what they cover depends on whether it ran before them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Native
{
	internal sealed partial class ShapeManager
	{
		private readonly PatternData patternData;
		private readonly int patternHeight;
		private readonly int patternWidth;
		/// <summary>
		/// Jagged grid indexed [Y][X], where X includes the rapport left columns. It is allocated
		/// only when the pattern's dim grid state is non-zero, so every write into it is guarded by
		/// that same check.
		/// </summary>
		private readonly ShapeManager.ShapeGridElement[][] elements;

		/// <summary>
		/// first and last hold the inclusive bounding box of the cells drawn. Starting at (0,0) and
		/// (-1,-1) makes Width and Height 0 until a step widens the box.
		/// </summary>
		private Position<int> first;

		private Position<int> last;

		/// <summary>
		/// Cursor cell that the next step moves from.
		/// </summary>
		private Position<int> current;

		/// <summary>
		/// The side of the cursor cell drawn last. The move tables in InternSetShape and
		/// SetShapeEndPosition branch on it, and the backtracking cases reload it from a cell's
		/// stored border flags.
		/// </summary>
		private ShapeBorderPosition currentShapePosition;

		private ShapeFormToolType shapeFormTool;

		private ShapeElementKind shapeElementKind;

		private ShapeFormKind shapeToForm;

		/// <summary>
		/// Inclusive span; for example, first.X 2 and last.X 9 give a width of 8.
		/// </summary>
		public int Width => last.X - first.X + 1;

		public int Height => last.Y - first.Y + 1;

		public ShapeFormToolType ShapeFormTool { get => shapeFormTool; set => shapeFormTool = value; }

		public ShapeElementKind CurrentShapeElementKind { get => shapeElementKind; set => shapeElementKind = value; }

		public Position<int> Current { get => current; set => current = value; }

		public ShapeBorderPosition CurrentShapePosition { get => currentShapePosition; internal set => currentShapePosition = value; }

		public ShapeFormKind ShapeToForm { get => shapeToForm; private set => shapeToForm = value; }

		public Position<int> First { get => first; set => first = value; }

		public Position<int> Last { get => last; set => last = value; }

		public ShapeManager(PatternData patternData)
		{
			this.patternData = patternData;
			// Rows cover the needles plus the rapport bottom needles, so 200 needles with 4 bottom
			// rapport needles give 204 rows.
			patternHeight = patternData.NeedlesCount + Ext_PatternData.GetRapportBottomNeedlesCount(patternData);
			patternWidth = Ext_PatternData.GetThreadCount(patternData) + Ext_PatternData.GetRapportLeftColumnsCount(patternData);
			if (Ext_PatternData.GetPatternDimGridState(patternData) != 0)
			{
				elements = new ShapeManager.ShapeGridElement[patternHeight][];
				for (int i = 0; i < patternHeight; i++)
				{
					elements[i] = new ShapeManager.ShapeGridElement[patternWidth];
				}
			}
			DeleteShapeMarkings(ShapeElementKind.All);
			first = new Position<int>(0, 0);
			// Puts last one cell before first, so the box starts out empty.
			last = new Position<int>(-1, -1);
			currentShapePosition = ShapeBorderPosition.NoBorder;
			shapeFormTool = ShapeFormToolType.None;
		}

		public void SetStartPosition(Position<int> position)
		{
			current = position;
			// NoBorder matches no case in InternSetShape's move tables, so the first SetShape
			// after this draws on the start cell itself.
			currentShapePosition = ShapeBorderPosition.NoBorder;
		}

		public ShapeManager.InputResult SetShape(ShapeBorderPosition shapePosition, PatternShape2dCell shape, bool needToDeleteShape)
		{
			// On False or IgnoredPosition nothing is written to the grid and the shape's location
			// is not set.
			ShapeManager.InputResult result = InternSetShape(shapePosition, shape, needToDeleteShape);
			if (result != ShapeManager.InputResult.True)
			{
				return result;
			}
			if (Ext_PatternData.GetPatternDimGridState(patternData) != 0 && current.Y >= 0 && current.Y < patternHeight && current.X >= 0 && current.X < patternWidth)
			{
				// ShapeGridElement is a struct, so this is a copy; the assignment further down
				// stores the change back.
				ShapeManager.ShapeGridElement shapeGridElement = elements[current.Y][current.X];
				// OR keeps sides drawn earlier on the same cell, so a corner cell can carry both
				// bottom and left.
				shapeGridElement.borderType |= shapePosition;
				shapeGridElement.shapeType |= ShapeElementKind.Shape;
				switch (shapePosition)
				{
				case ShapeBorderPosition.BottomBorder:
					shapeGridElement.bottomLineKey = shape.DimKey;
					break;
				case ShapeBorderPosition.LeftBorder:
					shapeGridElement.leftLineKey = shape.DimKey;
					break;
				case ShapeBorderPosition.TopBorder:
					shapeGridElement.topLineKey = shape.DimKey;
					break;
				case ShapeBorderPosition.RightBorder:
					shapeGridElement.rightLineKey = shape.DimKey;
					break;
				}
				elements[current.Y][current.X] = shapeGridElement;
				if (needToDeleteShape)
				{
					// The grid X counts the rapport left columns, which the shape's own
					// coordinates do not. With 3 rapport columns, grid X 10 becomes 7. Relations
					// are deleted before the new location is set.
					shape.DeleteShapeRelations(new Position<int>(current.X - Ext_PatternData.GetRapportLeftColumnsCount(patternData), current.Y));
				}
				shape.SetDimGridLocation(new Position<int>(current.X - Ext_PatternData.GetRapportLeftColumnsCount(patternData), current.Y));
			}
			return ShapeManager.InputResult.True;
		}

		public void SetShapeEndPosition(ShapeBorderPosition shapePosition, PatternShape2dCell shape)
		{
			// Works on a copy so current only changes after the move is chosen.
			Position<int> position = current;
			// With any tool other than Clockwise or CounterClockwise, the end mark stays on the
			// current cell.
			if (shapeFormTool == ShapeFormToolType.Clockwise)
			{
				switch (shapePosition)
				{
				case ShapeBorderPosition.BottomBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						// Clockwise bottom edge straight after a start: the end goes one cell
						// right, so (4,5) becomes (5,5).
						position.X++;
					}
					else if (currentShapePosition == ShapeBorderPosition.LeftBorder)
					{
						// The recorded side is switched to RightBorder, so the end cell gets a
						// right-side mark rather than a bottom one.
						shapePosition = ShapeBorderPosition.RightBorder;
						position.X++;
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						position.X++;
						position.Y++;
					}
					break;
				case ShapeBorderPosition.RightBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						position.X++;
						position.Y--;
					}
					else if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						position.Y--;
					}
					break;
				case ShapeBorderPosition.TopBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						position.X--;
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						position.X--;
						position.Y--;
					}
					break;
				case ShapeBorderPosition.LeftBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						position.X--;
						position.Y++;
					}
					else if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						position.Y++;
					}
					else if (currentShapePosition == ShapeBorderPosition.TopBorder)
					{
						position.X--;
					}
					break;
				}
			}
			else if (shapeFormTool == ShapeFormToolType.CounterClockwise)
			{
				switch (shapePosition)
				{
				case ShapeBorderPosition.BottomBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						position.X--;
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						// Mirror of the clockwise case: the end is recorded as a left side on the
						// cell to the left.
						shapePosition = ShapeBorderPosition.LeftBorder;
						position.X--;
					}
					else if (currentShapePosition == ShapeBorderPosition.LeftBorder)
					{
						position.X--;
						position.Y++;
					}
					break;
				case ShapeBorderPosition.RightBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						position.X--;
						position.Y--;
					}
					else if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						position.Y--;
					}
					break;
				case ShapeBorderPosition.TopBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						position.X++;
					}
					else if (currentShapePosition == ShapeBorderPosition.LeftBorder)
					{
						position.X++;
						position.Y--;
					}
					break;
				case ShapeBorderPosition.LeftBorder:
					if (currentShapePosition == ShapeBorderPosition.NoBorder)
					{
						position.X++;
						position.Y++;
					}
					else if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						position.Y++;
					}
					else if (currentShapePosition == ShapeBorderPosition.TopBorder)
					{
						position.X++;
					}
					break;
				}
			}
			// Unlike InternSetShape, this updates the cursor and the box with no bounds check, so
			// the box can grow past the grid.
			currentShapePosition = shapePosition;
			current = position;
			first.X = Math.Min(first.X, current.X);
			// Only Y is clamped at 0; first.X may go negative, and GetShapeMarkings skips negative
			// columns.
			first.Y = Math.Max(0, Math.Min(first.Y, current.Y));
			last.X = Math.Max(last.X, current.X);
			last.Y = Math.Max(last.Y, current.Y);
			// Like SetShape, this checks the dim grid state as well as the bounds before indexing.
			if (Ext_PatternData.GetPatternDimGridState(patternData) != 0 && position.X >= 0 && position.X < patternWidth && position.Y >= 0 && position.Y < patternHeight)
			{
				ShapeManager.ShapeGridElement shapeGridElement = elements[position.Y][position.X];
				shapeGridElement.borderType |= shapePosition;
				// Tags the cell as an end cell. The second grid in WriteShapeGridToFile shows
				// cells that carry both this tag and Shape.
				shapeGridElement.shapeType |= ShapeElementKind.ShapeEnd;
				switch (shapePosition)
				{
				case ShapeBorderPosition.BottomBorder:
					shapeGridElement.bottomLineKey = shape.DimKey;
					break;
				case ShapeBorderPosition.LeftBorder:
					shapeGridElement.leftLineKey = shape.DimKey;
					break;
				case ShapeBorderPosition.TopBorder:
					shapeGridElement.topLineKey = shape.DimKey;
					break;
				case ShapeBorderPosition.RightBorder:
					shapeGridElement.rightLineKey = shape.DimKey;
					break;
				}
				elements[position.Y][position.X] = shapeGridElement;
			}
		}

		public void GetShapeMarkings(out PatternShapeMarkingRw2dLow[,] markings, out int lowerBoundIndex, out int upperBoundIndex, ShapeFormIndexRw formIndex)
		{
			lowerBoundIndex = 0;
			upperBoundIndex = 0;
			// Starts from the index stored in the pattern and only raises it, so it ends as the
			// larger of that value and the rightmost marked column.
			int startIndex = Ext_PatternData.GetShapeFormIndex(patternData);
			int firstX = first.X;
			// Clamps to the grid so columns past the right edge are never read.
			int lastX = Math.Min(last.X, patternWidth - 1);
			int firstColumn = Math.Max(0, firstX);
			int firstY = first.Y;
			// Starting two marking columns earlier applies only when firstColumn exceeds 2, so the
			// value never drops below 1.
			if (formIndex.MergeBorderLines && firstColumn > 2)
			{
				firstColumn -= 2;
			}
			// The four extra rows and columns leave room past the last cell. Column width is taken
			// from the thread count or lastX, whichever is larger.
			markings = PatternDataExtensions.CreateArray2(patternData.NeedlesCount + 4, Math.Max(Ext_PatternData.GetThreadCount(patternData) + 4, lastX + 4));
			// Starts at first.Y and advances with y, so a grid row and its marking row always
			// share an index.
			int markingRow = firstY;
			for (int y = first.Y; y <= last.Y; y++)
			{
				bool hasMarking = false;
				int x = firstX;
				int column = firstColumn;
				while (x <= lastX)
				{
					// Negative grid columns are stepped over while the marking column still
					// advances. With first.X -3 and firstColumn 0, x goes -3, -1, 1 while column
					// goes 0, 4, 8, so grid x 1 lands in column 8.
					if (x < 0)
					{
						x += 2;
						column += 4;
						continue;
					}
					ShapeManager.ShapeGridElement shapeGridElement = elements[y][x];
					// A side is copied only if its flag is set and its key is non-zero, so a flag
					// whose key was cleared yields no marking.
					if ((shapeGridElement.borderType & ShapeBorderPosition.BottomBorder) != 0 && shapeGridElement.bottomLineKey.Key != 0)
					{
						markings[markingRow, column].bottomKey = shapeGridElement.bottomLineKey.Key;
						startIndex = Math.Max(startIndex, column);
						hasMarking = true;
					}
					if ((shapeGridElement.borderType & ShapeBorderPosition.LeftBorder) != 0 && shapeGridElement.leftLineKey.Key != 0)
					{
						markings[markingRow, column].leftKey = shapeGridElement.leftLineKey.Key;
						startIndex = Math.Max(startIndex, column);
						hasMarking = true;
					}
					if ((shapeGridElement.borderType & ShapeBorderPosition.TopBorder) != 0 && shapeGridElement.topLineKey.Key != 0)
					{
						markings[markingRow, column].topKey = shapeGridElement.topLineKey.Key;
						startIndex = Math.Max(startIndex, column);
						hasMarking = true;
					}
					if ((shapeGridElement.borderType & ShapeBorderPosition.RightBorder) != 0 && shapeGridElement.rightLineKey.Key != 0)
					{
						markings[markingRow, column].rightKey = shapeGridElement.rightLineKey.Key;
						startIndex = Math.Max(startIndex, column);
						hasMarking = true;
					}
					x += 2;
					column += 4;
				}
				// Rows with no marking set the bounds: lowerBoundIndex takes the first such row
				// while it is still 0, and upperBoundIndex takes the last one.
				if (!hasMarking)
				{
					if (lowerBoundIndex == 0)
					{
						lowerBoundIndex = markingRow;
					}
					upperBoundIndex = markingRow;
				}
				markingRow++;
			}
			// Rewrites the box: first gets the adjusted column and last.Y gets the last unmarked
			// row, which changes the rows that WriteDataInPattern and WriteShapeGridToFile cover
			// afterwards.
			first = new Position<int>(firstColumn, firstY);
			last = new Position<int>(lastX, upperBoundIndex);
			// Stores the rightmost marked column back into the pattern for its next use.
			Ext_PatternData.SetShapeFormIndex(patternData, startIndex);
		}

		public void WriteDataInPattern(IPatternElementData patternElementData)
		{
			// Pattern rows are counted from 0 while grid rows start at first.Y, so row 0 of the
			// element data receives grid row first.Y.
			int rowIndex = 0;
			int y = first.Y;
			while (y <= last.Y)
			{
				IRowData rowData = patternElementData.StateData.GetRowByIndex(rowIndex);
				INeedleDataSymbolIdRw symbolData = null;
				int needleIndex = 0;
				int x = first.X;
				// Each grid step of 2 columns maps to 4 needles, as in GetShapeMarkings.
				while (x <= last.X)
				{
					ShapeManager.ShapeGridElement shapeGridElement = elements[y][x];
					if ((shapeGridElement.borderType & ShapeBorderPosition.BottomBorder) != 0 && shapeGridElement.bottomLineKey.Key != 0)
					{
						if (symbolData == null)
						{
							// The row's shape-line data is fetched and made writable only when the
							// row has its first marked side, so rows with no marks are left as
							// they were.
							symbolData = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.PatternShapeLineId).ToWritable();
						}
						// Sides write 1 for bottom, 2 for left, 3 for top and 4 for right, all at
						// the same needle. A cell with both bottom and right ends up holding 4.
						symbolData.SetAt(needleIndex, (SymbolId)1);
					}
					if ((shapeGridElement.borderType & ShapeBorderPosition.LeftBorder) != 0 && shapeGridElement.leftLineKey.Key != 0)
					{
						if (symbolData == null)
						{
							symbolData = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.PatternShapeLineId).ToWritable();
						}
						symbolData.SetAt(needleIndex, (SymbolId)2);
					}
					if ((shapeGridElement.borderType & ShapeBorderPosition.TopBorder) != 0 && shapeGridElement.topLineKey.Key != 0)
					{
						if (symbolData == null)
						{
							symbolData = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.PatternShapeLineId).ToWritable();
						}
						symbolData.SetAt(needleIndex, (SymbolId)3);
					}
					if ((shapeGridElement.borderType & ShapeBorderPosition.RightBorder) != 0 && shapeGridElement.rightLineKey.Key != 0)
					{
						if (symbolData == null)
						{
							symbolData = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.PatternShapeLineId).ToWritable();
						}
						symbolData.SetAt(needleIndex, (SymbolId)4);
					}
					x += 2;
					needleIndex += 4;
				}
				if (symbolData != null)
				{
					// Stores the modified copy back into the row.
					rowData.Set(NeedleDataKind.PatternShapeLineId, symbolData);
				}
				y++;
				rowIndex++;
			}
		}

		public void WriteShapeGridToFile(string fileName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int width = last.X - first.X + 1;
			int height = last.Y - first.Y + 1;
			int firstX = first.X;
			int lastX = last.X;
			// Header lines give the box width and height and its first and last Y.
			stringBuilder.AppendFormat(Resource.GetString(StringAsciiRepresentation.s212__1__2__w_), width, height).AppendLine();
			stringBuilder.AppendFormat(Resource.GetString(StringAsciiRepresentation.s328__first_y_line__1__0_y), first.Y).AppendLine();
			stringBuilder.AppendFormat(Resource.GetString(StringAsciiRepresentation.s329__last_y_line_Height_1__1__), last.Y).AppendLine();
			stringBuilder.AppendLine();
			stringBuilder.Append('_', width).AppendLine();
			// Rows print from last.Y down to first.Y, so the highest row comes first.
			for (int y = last.Y; y >= first.Y; y--)
			{
				stringBuilder.Append($"{y,3}").Append('_');
				for (int x = firstX; x <= lastX; x += 2)
				{
					ShapeManager.ShapeGridElement shapeGridElement = elements[y][x];
					// Starting at 1 means a cell with one side prints 2, one with three sides
					// prints 4, and a cell with no sides prints X.
					int borderCount = 1;
					borderCount += ((shapeGridElement.borderType & ShapeBorderPosition.BottomBorder) != 0) ? 1 : 0;
					borderCount += ((shapeGridElement.borderType & ShapeBorderPosition.LeftBorder) != 0) ? 1 : 0;
					borderCount += ((shapeGridElement.borderType & ShapeBorderPosition.TopBorder) != 0) ? 1 : 0;
					borderCount += ((shapeGridElement.borderType & ShapeBorderPosition.RightBorder) != 0) ? 1 : 0;
					if (borderCount > 1)
					{
						stringBuilder.Append($"{borderCount}");
					}
					else
					{
						stringBuilder.Append('X');
					}
				}
				stringBuilder.Append('|').AppendLine();
			}
			stringBuilder.Append('_', width).AppendLine();
			for (int y = last.Y; y >= first.Y; y--)
			{
				stringBuilder.Append($"{y,3}").Append('_');
				for (int x = firstX; x <= lastX; x += 2)
				{
					ShapeManager.ShapeGridElement shapeGridElement = elements[y][x];
					// Prints 2 only for cells tagged both Shape and ShapeEnd; every other cell
					// prints X.
					int kindCount = 0;
					kindCount += ((shapeGridElement.shapeType & ShapeElementKind.Shape) != 0) ? 1 : 0;
					kindCount += ((shapeGridElement.shapeType & ShapeElementKind.ShapeEnd) != 0) ? 1 : 0;
					if (kindCount > 1)
					{
						stringBuilder.Append($"{kindCount}");
					}
					else
					{
						stringBuilder.Append('X');
					}
				}
				stringBuilder.Append('|').AppendLine();
			}
			stringBuilder.Append('_', width).AppendLine();
			// Replaces any existing file with the same name.
			File.WriteAllText(fileName, stringBuilder.ToString());
		}

		/// <summary>
		/// Moves current one step from the side drawn last to the side requested and returns
		/// whether the step may be recorded. Some combinations undo the previous step instead of
		/// advancing.
		/// </summary>
		private ShapeManager.InputResult InternSetShape(ShapeBorderPosition shapePosition, PatternShape2dCell shape, bool needToDeleteShape)
		{
			if (shapeFormTool == ShapeFormToolType.Clockwise)
			{
				switch (shapePosition)
				{
				case ShapeBorderPosition.BottomBorder:
					switch (currentShapePosition)
					{
					case ShapeBorderPosition.BottomBorder:
						current.X -= 1;
						break;
					case ShapeBorderPosition.LeftBorder:
						current.X -= 1;
						current.Y += 1;
						break;
					case ShapeBorderPosition.TopBorder:
						// A top side followed by a bottom side moves down one row when the shape
						// is being deleted and left one column otherwise.
						if (needToDeleteShape)
						{
							current.Y += 1;
						}
						else
						{
							current.X -= 1;
						}
						break;
					}
					break;
				case ShapeBorderPosition.TopBorder:
					if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						// Top after bottom retreats: the bottom side and key are removed in place
						// on the array element before moving up a row. Calling the method through
						// the array element changes the stored struct, not a copy.
						elements[current.Y][current.X].RemoveBorderKinds(ShapeBorderPosition.BottomBorder);
						elements[current.Y][current.X].RemoveLineKeys(ShapeBorderPosition.BottomBorder);
						current.Y -= 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.TopBorder)
					{
						current.X += 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						current.X += 1;
						current.Y -= 1;
					}
					break;
				case ShapeBorderPosition.LeftBorder:
					if (currentShapePosition == ShapeBorderPosition.LeftBorder)
					{
						current.Y += 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						current.X += 1;
						current.Y += 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.TopBorder)
					{
						current.X += 1;
					}
					break;
				case ShapeBorderPosition.RightBorder:
					if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						current.Y -= 1;
						current.X -= 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.LeftBorder)
					{
						// Clockwise right after left backtracks. The cell is wiped, the cursor
						// steps diagonally to (X-1, Y-1), and the side is reloaded from that
						// cell's flags, which may hold several sides at once.
						elements[current.Y][current.X] = default(ShapeManager.ShapeGridElement);
						current.X -= 1;
						current.Y -= 1;
						currentShapePosition = elements[current.Y][current.X].borderType;
						// Returns before the side and the box are updated, so SetShape writes
						// nothing for this step.
						return InputResult.False;
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						current.Y -= 1;
					}
					break;
				}
			}
			else if (shapeFormTool == ShapeFormToolType.CounterClockwise)
			{
				switch (shapePosition)
				{
				case ShapeBorderPosition.BottomBorder:
					if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						current.X += 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.TopBorder)
					{
						if (needToDeleteShape)
						{
							current.Y += 1;
						}
						else
						{
							current.X += 1;
						}
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						current.X += 1;
						current.Y += 1;
					}
					break;
				case ShapeBorderPosition.TopBorder:
					switch (currentShapePosition)
					{
					case ShapeBorderPosition.TopBorder:
						current.X -= 1;
						break;
					case ShapeBorderPosition.LeftBorder:
						current.X -= 1;
						current.Y -= 1;
						break;
					case ShapeBorderPosition.BottomBorder:
						elements[current.Y][current.X].RemoveBorderKinds(ShapeBorderPosition.BottomBorder);
						elements[current.Y][current.X].RemoveLineKeys(ShapeBorderPosition.BottomBorder);
						current.Y -= 1;
						break;
					}
					break;
				case ShapeBorderPosition.LeftBorder:
					if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						current.Y -= 1;
						current.X += 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.LeftBorder)
					{
						current.Y -= 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						// Counter-clockwise mirror of the backtrack: the cell is wiped, the cursor
						// steps to (X+1, Y-1), and False is returned.
						elements[current.Y][current.X] = default(ShapeManager.ShapeGridElement);
						current.X += 1;
						current.Y -= 1;
						currentShapePosition = elements[current.Y][current.X].borderType;
						return InputResult.False;
					}
					break;
				case ShapeBorderPosition.RightBorder:
					if (currentShapePosition == ShapeBorderPosition.TopBorder)
					{
						current.X -= 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.RightBorder)
					{
						current.Y += 1;
					}
					else if (currentShapePosition == ShapeBorderPosition.BottomBorder)
					{
						current.Y += 1;
						current.X -= 1;
					}
					break;
				}
			}
			// Bounds are checked only when the grid exists. On rejection current keeps the moved
			// position, but the side and the box stay as they were.
			if (Ext_PatternData.GetPatternDimGridState(patternData) != 0)
			{
				if (current.Y < 0 || current.Y >= patternHeight || current.X < 0 || current.X >= patternWidth)
				{
					// A step off the grid adds a warning to the pattern's messages, giving the
					// shape type, key and cell.
					List<EvidenceMessage> messages = patternData.Messages;
					ushort shapeType = shape.CellId.ShapeType;
					Key16 dimKey = shape.DimKey;
					messages.Add(new ShapeIndexesWarning(shapeType, dimKey.Key, current.X, current.Y));
					return InputResult.IgnoredPosition;
				}
				// Cells inside the rapport left columns are rejected without a warning.
				if (current.X < Ext_PatternData.GetRapportLeftColumnsCount(patternData))
				{
					return InputResult.IgnoredPosition;
				}
			}
			// Reached only for accepted steps. It records the new side and widens the box, with
			// first.Y clamped at 0 as in SetShapeEndPosition.
			currentShapePosition = shapePosition;
			first.X = Math.Min(first.X, current.X);
			first.Y = Math.Max(0, Math.Min(first.Y, current.Y));
			last.X = Math.Max(last.X, current.X);
			last.Y = Math.Max(last.Y, current.Y);
			return InputResult.True;
		}

		/// <summary>
		/// True means the step was recorded. False means it was undone by backtracking.
		/// IgnoredPosition means it fell outside the grid or in the rapport left columns.
		/// </summary>
		internal enum InputResult
		{
			True,
			False,
			IgnoredPosition
		}

		/// <summary>
		/// One grid cell holds OR-ed side flags, OR-ed kind tags and one key per side. A default
		/// value means the cell is unused.
		/// </summary>
		private struct ShapeGridElement
		{
			public ShapeBorderPosition borderType;

			public ShapeElementKind shapeType;

			public Key16 bottomLineKey;

			public Key16 topLineKey;

			public Key16 leftLineKey;

			public Key16 rightLineKey;

			/// <summary>
			/// Clears only the given side flags and leaves the keys alone; RemoveLineKeys clears
			/// the keys.
			/// </summary>
			public void RemoveBorderKinds(ShapeBorderPosition positionsToClear)
			{
				borderType &= ~positionsToClear;
			}

			/// <summary>
			/// Resets the key of each flagged side to its default, which GetShapeMarkings and
			/// WriteDataInPattern treat as no marking.
			/// </summary>
			public void RemoveLineKeys(ShapeBorderPosition positionsToClear)
			{
				if ((positionsToClear & ShapeBorderPosition.BottomBorder) != 0)
				{
					bottomLineKey = default(Key16);
				}
				if ((positionsToClear & ShapeBorderPosition.TopBorder) != 0)
				{
					topLineKey = default(Key16);
				}
				if ((positionsToClear & ShapeBorderPosition.LeftBorder) != 0)
				{
					leftLineKey = default(Key16);
				}
				if ((positionsToClear & ShapeBorderPosition.RightBorder) != 0)
				{
					rightLineKey = default(Key16);
				}
			}
		}
	}
}
