/*
 * Keeps the sub-lines of a shape element's main line in the shape-line table in step with a list
 * of shape parts, and assigns each line its main-line type. AddShapeParts first resizes the
 * sub-line list to the number of lines the parts need and then writes each part into its sub-line.
 * UpdateShapeParts instead matches existing sub-lines in order and replaces everything from the
 * first mismatch, and AddPresetSteppingSubLines updates keyed lines and creates the rest. These
 * paths read the current sub-lines through GetSubLines, which stores the table in the shared
 * subLineTable field as it enumerates, and set line types through SetLineFunction, a rule chain
 * judged against each line's predecessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using CoordinateType = Lanvemex.Components.Business.CoordinateType;
namespace Lanvemex.Vision.Business
{
	/// <inheritdoc cref="ILineBuilder"/>
	/// <inheritdoc cref="IShapeLines"/>
	internal sealed partial class ShapeLines : ShapeLineBase, IShapeLines, IShapeLinesBase
	{
		/// <inheritdoc />
		public void AddShapeParts(
		  ISingleShape singleShape,
		  IShapeElement shapeElement,
		  ITableRefShapeLine shapeLineTable,
		  Key16 mainLine,
		  IEnumerable<IShapePart> shapePartsEnumerable,
		  Key16 mirroredLine,
		  bool isClockwiseTurning,
		  IShapeLineParameter shapeLineParameter = null,
		  bool reuseExistingSubLines = false)
		{
			// The parts are put into a list once because they are walked twice: first to count,
			// then, possibly in reverse, to write.
			List<IShapePart> shapeParts = shapePartsEnumerable.ToList();

			// ToList forces the lazy GetSubLines iterator to run now, so the table walk finishes
			// before any line is added or cleared below.
			List<Key16> mainLineSubLines = GetSubLines(shapeLineTable, shapeElement, mainLine).ToList();

			if (!reuseExistingSubLines)
			{
				// Without reuse, a row with more than four sub-lines is cleared first. The list is
				// emptied afterwards, so new sub-lines are created for all parts below.
				if (mainLineSubLines.Count > 4)
				{
					this.ClearLinesFromRow(singleShape, shapeElement, shapeLineTable, mainLineSubLines);
					mainLineSubLines.Clear();
				}
			}

			// Counts how many sub-lines the parts need and their total signed width. A single line
			// needs one sub-line, and a group needs one per line in its draw sequence whatever its
			// RepeatFactor, though its width counts RepeatFactor times. Example: a line of
			// WidthSigned -2 plus a group of two lines of -1 repeated 3 times gives 3 sub-lines
			// and a total of -2 - 6 = -8.
			var lengthOfAllParts = 0;
			var numberOfSubLines = 0;
			foreach (IShapePart shapePart in shapeParts)
			{
				if (shapePart is ILineObject lineObject)
				{
					numberOfSubLines++;
					lengthOfAllParts += ((LineObject)lineObject).WidthSigned;
				}
				else
				{
					// Every part that is not an ILineObject is handled as an IGroupedLineObjects
					// here.
					var groupedLines = shapePart as IGroupedLineObjects;
					numberOfSubLines += groupedLines.ShapeParts.Count();
					foreach (IShapePart shapePart1 in groupedLines.ShapeParts)
					{
						lengthOfAllParts += ((LineObject)shapePart1).WidthSigned * groupedLines.RepeatFactor;
					}
				}
			}

			// A negative total sets leftToRight, which decides at which end sub-lines are added or
			// removed and in which order parts are written. A zero total, as with no parts, is not
			// leftToRight; the example's -8 gives true.
			var leftToRight = lengthOfAllParts < 0;
			int numberOfSubLinesDifference;
			if (mainLineSubLines.Count < numberOfSubLines)
			{
				// The shortfall is filled by calling J once per missing sub-line; J creates a
				// table item for the main line and only its key is kept.
				numberOfSubLinesDifference = numberOfSubLines - mainLineSubLines.Count;
				List<Key16> newSubLines = new List<Key16>();
				for (int i = 0; i < numberOfSubLinesDifference; i++)
				{
					var newRelationLine = this.J(singleShape, shapeElement, shapeLineTable, mainLine, mirroredLine, isClockwiseTurning, shapeLineParameter);
					newSubLines.Add(newRelationLine.Key);
				}

				// New keys are anchored at the first existing sub-line with true when leftToRight,
				// at the last one with false otherwise, or at the main line when none exist; the
				// local list is then extended at the same end.
				if (mainLineSubLines.Any())
				{
					if (leftToRight)
					{
						shapeElement.AddShapeLines(newSubLines, mainLineSubLines.First(), true);
					}
					else
					{
						shapeElement.AddShapeLines(newSubLines, mainLineSubLines.Last(), false);
					}
				}
				else
				{
					shapeElement.AddShapeLines(newSubLines, mainLine, false);
				}

				if (leftToRight)
				{
					// Inserting at index i keeps the new keys at the front in the order they were
					// created.
					for (int i = 0; i < newSubLines.Count; i++)
					{
						mainLineSubLines.Insert(i, newSubLines[i]);
					}
				}
				else
				{
					mainLineSubLines.AddRange(newSubLines);
				}
			}
			else if (mainLineSubLines.Count > numberOfSubLines)
			{
				// Surplus sub-lines are taken from the front when leftToRight and from the back
				// otherwise, cleared from the row, then removed from the local list so its count
				// equals numberOfSubLines. Example: five existing, three needed, not leftToRight:
				// indices 3 and 4 go.
				numberOfSubLinesDifference = mainLineSubLines.Count - numberOfSubLines;
				List<Key16> subsequentSubLines = new List<Key16>();
				if (leftToRight)
				{
					for (int i = 0; i < numberOfSubLinesDifference; i++)
					{
						subsequentSubLines.Add(mainLineSubLines[i]);
					}
				}
				else
				{
					var fromIndex = mainLineSubLines.Count - numberOfSubLinesDifference;
					for (int i = fromIndex; i < mainLineSubLines.Count; i += 1)
					{
						subsequentSubLines.Add(mainLineSubLines[i]);
					}
				}

				this.ClearLinesFromRow(singleShape, shapeElement, shapeLineTable, subsequentSubLines);

				if (leftToRight)
				{
					mainLineSubLines.RemoveRange(0, numberOfSubLinesDifference);
				}
				else
				{
					mainLineSubLines.RemoveRange(mainLineSubLines.Count - numberOfSubLinesDifference, numberOfSubLinesDifference);
				}
			}

			// Parts and sub-lines are walked in step. When leftToRight, parts run from last to
			// first while the sub-line index runs down from the end; otherwise both run forward
			// from zero. In the example, with one existing sub-line the list becomes [n1, n2, e1];
			// the group fills indices 1 and 2, then the line index 0.
			int subLineIndex = leftToRight ? mainLineSubLines.Count - 1 : 0;

			for (int shapePartIndex = 0; shapePartIndex < shapeParts.Count; shapePartIndex += 1)
			{
				var index = leftToRight ? shapeParts.Count - shapePartIndex - 1 : shapePartIndex;
				IShapePart shapePart = shapeParts[index];
				if (shapePart is ILineObject linePart)
				{
					// This J overload writes the line object into an existing table item; the two
					// trailing zeros give no relation line and no mode-group parent.
					var lineTableItemForCurrRow = shapeLineTable[mainLineSubLines[subLineIndex]];
					var parameters = ((LineObject)linePart).Parameter;
					this.J(
					  singleShape,
					  shapeElement,
					  shapeLineTable,
					  mainLine,
					  (LineObject)linePart,
					  lineTableItemForCurrRow,
					  isClockwiseTurning,
					  parameters,
					  0,
					  0);
					if (leftToRight)
					{
						subLineIndex--;
					}
					else
					{
						subLineIndex++;
					}
				}
				else if (shapePart is IGroupedLineObjects)
				{
					IGroupedLineObjects groupedLinePart = shapePart as IGroupedLineObjects;
					if (groupedLinePart != null)
					{
						var groupedLineEnumerable = ((GroupedLineObjects)shapePart).ShapeParts;
						ILineObject repLinePart = groupedLineEnumerable.First() as ILineObject;
						// The group uses its first line's parameter, falling back to
						// shapeLineParameter when that part is not an ILineObject.
						IShapeLineParameter groupedLineParameter = repLinePart != null ? repLinePart.Parameter : shapeLineParameter;

						var drawSequenceCount = groupedLinePart.ShapeParts.Count;

						// A group's lines always fill a consecutive block in ascending order. When
						// leftToRight the block ends at the current index, so it starts at
						// subLineIndex - count + 1; with subLineIndex 2 and two lines it starts at
						// 1.
						int subLineIndexInc2 = leftToRight ? subLineIndex - drawSequenceCount + 1 : subLineIndex;
						// Every line of the group is passed the key of the block's first sub-line
						// as relation line and the group's own key as mode-group parent.
						ushort relationLineKey = mainLineSubLines[subLineIndexInc2].Key;
						ushort modeGroupParentLine = ((GroupedLineObjects)shapePart).Key;
						for (int repIndex = 0; repIndex < drawSequenceCount; repIndex += 1)
						{
							LineObject drawLinePart = groupedLinePart.ShapeParts[repIndex] as LineObject;
							var repeatedElement = shapeLineTable[mainLineSubLines[subLineIndexInc2]];
							this.J(
							  singleShape,
							  shapeElement,
							  shapeLineTable,
							  mainLine,
							  drawLinePart,
							  repeatedElement,
							  isClockwiseTurning,
							  groupedLineParameter,
							  relationLineKey,
							  modeGroupParentLine);
							// Both indexes move once per group line, so afterwards subLineIndex
							// has moved by drawSequenceCount in the walking direction.
							subLineIndexInc2 += 1;
							if (leftToRight)
							{
								subLineIndex--;
							}
							else
							{
								subLineIndex++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reconciles sub-lines with parts in order. With reuseExistingSubLines, each part is
		/// compared with the next existing sub-line; a match is updated in place, and the first
		/// mismatch clears that sub-line and all after it, after which every remaining part gets
		/// new lines. Without reuse, or once existing sub-lines run out, all remaining parts are
		/// created. All new keys are added in one call at the end.
		/// </summary>
		public void UpdateShapeParts(
		  ISingleShape singleShape,
		  IShapeElement shapeElement,
		  ITableRefShapeLine shapeLineTable,
		  Key16 mainLine,
		  IEnumerable<IShapePart> shapeParts,
		  Key16 mirroredLine,
		  bool isClockwiseTurning,
		  IShapeLineParameter shapeLineParameter = null,
		  bool reuseExistingSubLines = false)
		{
			// previousLine and mirroredLine go to J by reference on each creation, so new lines
			// are chained one after another; insertAfterLine tracks the last reused sub-line,
			// starting at the main line.
			Key16 previousLine = mainLine;
			Key16 insertAfterLine = mainLine;
			List<Key16> newSubLines = new List<Key16>();
			bool createNewLines = false;
			List<Key16> existingSubLines = GetSubLines(shapeLineTable, shapeElement, mainLine).ToList();
			int subLineIndex = 0;

			foreach (IShapePart shapePart in shapeParts)
			{
				ITableItemRefShapeLine currentLine = null;
				// Once createNewLines is set it stays set, so currentLine stays null and every
				// later part takes the creation branch.
				if (subLineIndex < existingSubLines.Count && reuseExistingSubLines)
				{
					if (!createNewLines)
					{
						currentLine = shapeLineTable[existingSubLines[subLineIndex]];
					}
				}
				else
				{
					createNewLines = true;
				}

				if (createNewLines)
				{
					if (shapePart is ILineObject)
					{
						var parameters = ((LineObject)shapePart).Parameter;
						newSubLines.Add(this.J(singleShape, shapeElement, shapeLineTable, ref previousLine, ref mirroredLine, (LineObject)shapePart, isClockwiseTurning, parameters, 0, 0));
					}
					else if (shapePart is IGroupedLineObjects)
					{
						ILineObject firstLine = ((GroupedLineObjects)shapePart).ShapeParts.First() as ILineObject;
						IShapeLineParameter groupedLineParameter = firstLine != null ? firstLine.Parameter : shapeLineParameter;
						newSubLines.AddRange(this.J(singleShape, shapeElement, shapeLineTable, ref previousLine, ref mirroredLine, (GroupedLineObjects)shapePart, isClockwiseTurning, groupedLineParameter));
					}

					continue;
				}

				LineObject lineObject = shapePart as LineObject;
				if (lineObject != null)
				{
					// A single line reuses a sub-line only if orientation, sewing direction,
					// mirroring and unsigned size match, the sub-line belongs to no group, and,
					// when a parameter is given, it points to the same parameter line.
					bool sameLine = currentLine.IsVerticalInShape == lineObject.IsVerticalInShape
						&& currentLine.SewingDirection == lineObject.SewingDirection
						&& currentLine.IsMirrored == lineObject.IsMirrored
						&& currentLine.Width == lineObject.Width
						&& currentLine.Length == lineObject.Length
						&& currentLine.ModeGroupParentLine == 0
						&& (shapeLineParameter == null || currentLine.ParameterLine.Key == shapeLineParameter.ParameterLine.Key);

					if (sameLine)
					{
						insertAfterLine = currentLine.Key;
						// Signed values are rebuilt from the object. For a vertical line
						// LengthSigned uses WidthDirection - 1: Length 5 with WidthDirection 1
						// gives 0, with -1 gives -10; a non-vertical line gives 5 and -5.
						currentLine.WidthSigned = lineObject.Width * lineObject.WidthDirection;
						currentLine.LengthSigned = lineObject.Length * (lineObject.IsVerticalInShape ? lineObject.WidthDirection - 1 : lineObject.WidthDirection);
						currentLine.WidthDirection = lineObject.WidthDirection;
						currentLine.XAngle = lineObject.XAngle;
						currentLine.ZAngle = lineObject.ZAngle;
						// Without a parameter the step limit passed is 1, not the default 3 of
						// SetLineFunction.
						if (shapeLineParameter == null)
						{
							this.SetLineFunction(isClockwiseTurning, shapeElement, shapeLineTable, currentLine, 1);
						}
						else
						{
							this.SetLineFunction(isClockwiseTurning, shapeElement, shapeLineTable, currentLine, shapeLineParameter.MaxNarrowingStep);
						}
					}
					else
					{
						// On a mismatch this and every later existing sub-line are cleared, and
						// creation takes over for the remaining parts.
						this.ClearLinesFromRow(singleShape, shapeElement, shapeLineTable, existingSubLines.GetRange(subLineIndex, existingSubLines.Count - subLineIndex));
						createNewLines = true;
						newSubLines.Add(this.J(singleShape, shapeElement, shapeLineTable, ref previousLine, ref mirroredLine, lineObject, isClockwiseTurning, shapeLineParameter, 0, 0));
					}

					subLineIndex++;
				}
				else
				{
					IGroupedLineObjects groupedLines = shapePart as IGroupedLineObjects;
					if (groupedLines != null)
					{
						bool linesDiffer = false;
						// The first sub-line of the block supplies the group id every line in it
						// must share; zero means the existing line is ungrouped, so the group
						// never matches it. The repeat count and all signed and unsigned geometry
						// must also match line by line.
						int modeGroupParentLine = currentLine.ModeGroupParentLine;
						int lineIndex = subLineIndex;
						int drawSequenceCount = groupedLines.ShapeParts.Count;
						for (int i = 0; i < drawSequenceCount; i++)
						{
							LineObject groupLine = (LineObject)groupedLines.ShapeParts[i];
							if (modeGroupParentLine == 0
								|| groupedLines.RepeatFactor != currentLine.NumberOfRepetitionsOfTheDrawSequence
								|| currentLine.IsVerticalInShape != groupLine.IsVerticalInShape
								|| currentLine.SewingDirection != groupLine.SewingDirection
								|| currentLine.IsMirrored != groupLine.IsMirrored
								|| currentLine.Width != groupLine.Width
								|| currentLine.Length != groupLine.Length
								|| currentLine.WidthDirection != groupLine.WidthDirection
								|| currentLine.LengthSigned != groupLine.LengthSigned
								|| currentLine.WidthSigned != groupLine.WidthSigned
								|| currentLine.ModeGroupParentLine != modeGroupParentLine)
							{
								linesDiffer = true;
								break;
							}

							// Each matching line gets its line function, step limit 1, before the
							// whole group is known to match.
							this.SetLineFunction(isClockwiseTurning, shapeElement, shapeLineTable, currentLine, 1);
							lineIndex++;
							if (i == drawSequenceCount - 1)
							{
								currentLine = lineIndex < existingSubLines.Count ? shapeLineTable[existingSubLines[lineIndex]] : null;
								break;
							}

							// Running out of existing sub-lines partway through a group counts as
							// a mismatch.
							if (lineIndex >= existingSubLines.Count)
							{
								linesDiffer = true;
								break;
							}

							currentLine = shapeLineTable[existingSubLines[lineIndex]];
						}

						if (linesDiffer)
						{
							this.ClearLinesFromRow(singleShape, shapeElement, shapeLineTable, existingSubLines.GetRange(subLineIndex, existingSubLines.Count - subLineIndex));
							createNewLines = true;
							newSubLines.AddRange(this.J(singleShape, shapeElement, shapeLineTable, ref previousLine, ref mirroredLine, (GroupedLineObjects)shapePart, isClockwiseTurning, shapeLineParameter));
						}
						else
						{
							// After a full match lineIndex is one past the group's last sub-line,
							// which becomes the insertion anchor.
							insertAfterLine = shapeLineTable[existingSubLines[lineIndex - 1]].Key;
						}

						// The whole block is skipped whether it matched or not; after a mismatch
						// the index no longer matters because createNewLines is set.
						subLineIndex += groupedLines.ShapeParts.Count;
					}
				}
			}

			// Existing sub-lines beyond the last match are cleared only when every part matched;
			// with reuse and no parts, all of them are cleared.
			if (!createNewLines && existingSubLines.Count >= subLineIndex)
			{
				this.ClearLinesFromRow(singleShape, shapeElement, shapeLineTable, existingSubLines.GetRange(subLineIndex, existingSubLines.Count - subLineIndex));
			}

			shapeElement.AddShapeLines(newSubLines, insertAfterLine, false);
		}

		/// <summary>
		/// Line objects carrying a table key are written into that existing line; those without a
		/// key or inserted by bind-off get a new line created after the previous one and linked to
		/// it as a neighbour. previousLine follows both kinds, so each new line hangs off whatever
		/// came just before it.
		/// </summary>
		public void AddPresetSteppingSubLines(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLine, IEnumerable<ILineObject> lineObjects, Key16 mirroredLine, bool isClockwiseTurning, IShapeLineParameter shapeLineParameter = null)
		{
			var previousLine = mainLine;
			foreach (ILineObject lineObject in lineObjects)
			{
				if (lineObject.ShapeLineKey.Key == Key16.Empty.Key || lineObject.IsInsertedByBindOff)
				{
					// prevLine keeps the key from before J, which takes previousLine by reference,
					// so the neighbour link uses the line that preceded the new one.
					var prevLine = previousLine;
					var newElement = this.J(singleShape, shapeElement, shapeLineTable, ref previousLine, ref mirroredLine, (LineObject)lineObject, isClockwiseTurning, lineObject.Parameter, 0, 0);
					shapeElement.AddNeighbour(newElement, prevLine);
					previousLine = newElement;
					continue;
				}

				ITableItemRefShapeLine existingLine = shapeLineTable[lineObject.ShapeLineKey];

				previousLine = existingLine.Key;
				// Unlike UpdateShapeParts, unsigned width and length are overwritten too; the
				// signed rules are the same.
				existingLine.Width = lineObject.Width;
				existingLine.Length = lineObject.Length;
				existingLine.WidthSigned = lineObject.Width * lineObject.WidthDirection;
				existingLine.LengthSigned = lineObject.Length * (lineObject.IsVerticalInShape ? lineObject.WidthDirection - 1 : lineObject.WidthDirection);
				existingLine.WidthDirection = lineObject.WidthDirection;
				existingLine.XAngle = lineObject.XAngle;
				existingLine.ZAngle = lineObject.ZAngle;
				// Without a parameter the overload that picks turning direction from the line's
				// mirror type is used with step limit 1, so isClockwiseTurning plays no part.
				if (shapeLineParameter == null)
				{
					this.SetLineFunction(shapeElement, shapeLineTable, existingLine, 1);
				}
				else
				{
					this.SetLineFunction(isClockwiseTurning, shapeElement, shapeLineTable, existingLine, shapeLineParameter.MaxNarrowingStep);
				}
			}
		}

		/// <inheritdoc />
		public void SetMainlineToCurveStart(
		  ITableRefShapeLine shapeLineTable,
		  ITableItemRefShapeLine shapeLine,
		  ShapeCurveType curveType,
		  bool directToShapeLineTable = false)
		{
			// The curve type is stored even for None; only other types reset geometry, angles,
			// group link and sewing direction to fixed values.
			shapeLine.ShapeCurveTypeForMainLine = curveType;
			if (curveType == ShapeCurveType.None)
			{
				return;
			}

			shapeLine.Width = 3;
			shapeLine.Length = 3;
			shapeLine.WidthDirection = 4;
			shapeLine.WidthRatio = 3;
			shapeLine.LengthRatio = 3;
			shapeLine.XAngle = 0.0;
			shapeLine.ZAngle = 0.0;
			shapeLine.ModeGroupParentLine = 0;
			shapeLine.SewingDirection = false;
		}

		/// <inheritdoc />
		public void SetLineFunctionsForAllLinesInShapeElement(
		  ITableRefShapeLine shapeLineTable,
		  IShapeElement shapeElement)
		{
			// Each line except the main line gets the default step limit, its turning direction
			// chosen by its mirror type.
			foreach (ITableItemRefShapeLine refShapeLine in shapeElement.GetAllShapeLinesWithoutMainLine())
			{
				this.SetLineFunction(shapeElement, shapeLineTable, refShapeLine);
			}
		}

		/// <inheritdoc />
		public void SetLineFunction(
		  IShapeElement shapeElement,
		  ITableRefShapeLine shapeLineTable,
		  ITableItemRefShapeLine shapeLine,
		  int maxNarrowingStep = 3)
		{
			// Unmirrored lines use the element's turning for left lines; every other mirror type
			// uses the one for right lines.
			var isClockwiseTurning = shapeLine.MirrorType == MirrorType.None ? shapeElement.IsClockwiseTurningForLeftLines : shapeElement.IsClockwiseTurningForRightLines;
			this.SetLineFunction(isClockwiseTurning, shapeElement, shapeLineTable, shapeLine, maxNarrowingStep);
		}

		/// <inheritdoc />
		public void SetLineFunction(
		  bool isClockwiseTurning,
		  IShapeElement shapeElement,
		  ITableRefShapeLine shapeLineTable,
		  ITableItemRefShapeLine shapeLine,
		  int maxNarrowingStep = 3)
		{
			// Rules run in order and most end in a return, so earlier ones win. Start-line
			// elements leave their first line-function line and one left line unchanged.
			if (shapeElement.ShapeElementStyleType == ShapeElementStyleType.StartLine)
			{
				if (shapeLine.Key == shapeElement.GetLinesWithLineFunction().First() || shapeLine.Key == GetLeftLineOfLeftIsStartThenLeftThenRight(shapeLineTable, shapeElement))
				{
					return;
				}
			}

			// Horizontal bar styles force every line to Vertical whatever its data.
			if (shapeElement.ShapeElementStyleType == ShapeElementStyleType.HorizontalWithParallelBars
				 || shapeElement.ShapeElementStyleType == ShapeElementStyleType.HorizontalWithRightAngleBars)
			{
				shapeLine.ShapeMainLineType = ShapeMainLineType.Vertical;
				return;
			}

			// In a tri-dimensional repeater two particular left lines keep their type while their
			// signed length is positive.
			if (shapeElement.ShapeElementStyleType == ShapeElementStyleType.TriDimensionalRepeaterWorkingShape
				 && shapeLine.LengthSigned > 0)
			{
				if (shapeLine.Key == TriDimensLeftLineAW(shapeLineTable, shapeElement)
					 || shapeLine.Key == TriDimensLeftLine(shapeLineTable, shapeElement))
				{
					return;
				}
			}

			// Most rules below compare against the preceding line, found through the predecessor
			// index and key lookups.
			var subLineIndex = GetPredecessorLineIndex(shapeLine.Key);
			var predecessorKey = GetPredecessorLineKey(shapeLine.Key, subLineIndex, 1);
			var predecessorLine = shapeLineTable[predecessorKey];
			ShapeMainLineType predecessorMainLine = predecessorLine.ShapeMainLineType;

			// An Oblique or ObliqueWithRadius line is kept as is unless the shape has a category,
			// the predecessor does not begin a curve, and NValue is set.
			if (shapeLine.ShapeMainLineType == ShapeMainLineType.Oblique
				 || shapeLine.ShapeMainLineType == ShapeMainLineType.ObliqueWithRadius)
			{
				if (shapeElement.SingleShape.ShapeData.Category != Guid.Empty)
				{
					if (predecessorLine.ShapeCurveTypeForMainLine == ShapeCurveType.Begin)
					{
						return;
					}

					if (!shapeLine.NValue)
					{
						return;
					}
				}
				else
				{
					return;
				}
			}

			// A line without signed length copies the predecessor's type unless the predecessor
			// keeps its relation with the parent.
			if (shapeLine.LengthSigned == 0)
			{
				if (!predecessorLine.KeepRelationWithParent)
				{
					shapeLine.ShapeMainLineType = predecessorMainLine;
					return;
				}
			}

			var isPlain = shapeElement.ShapeElementStyleType == ShapeElementStyleType.ShapeElement
						&& shapeElement.ModeOfStructure == ModeOfStructure.Plain;

			// In plain work a Vertical line becomes ObliqueWithCurvature.
			if (predecessorLine.Plain || isPlain)
			{
				if (shapeLine.ShapeMainLineType == ShapeMainLineType.Vertical)
				{
					shapeLine.ShapeMainLineType = ShapeMainLineType.ObliqueWithCurvature;
					return;
				}
			}

			// With NValue set, a Diff type with or without radius is inherited from the
			// predecessor.
			if (shapeLine.NValue)
			{
				if (predecessorMainLine == ShapeMainLineType.Diff)
				{
					shapeLine.ShapeMainLineType = ShapeMainLineType.Diff;
					return;
				}

				if (predecessorMainLine == ShapeMainLineType.DiffWithRadius)
				{
					shapeLine.ShapeMainLineType = ShapeMainLineType.DiffWithRadius;
					return;
				}
			}
			else if (predecessorLine.ShapeCurveTypeForMainLine != ShapeCurveType.None)
			{
				// After a curve, curvature types map to their vertical counterparts without
				// returning, so later rules can still override them.
				if (predecessorLine.ShapeMainLineType == ShapeMainLineType.ObliqueWithCurvature)
				{
					shapeLine.ShapeMainLineType = ShapeMainLineType.Vertical;
				}

				if (predecessorLine.ShapeMainLineType == ShapeMainLineType.ObliqueWithCurvatureWithRadius)
				{
					shapeLine.ShapeMainLineType = ShapeMainLineType.VerticalWithRadius;
				}
			}

			// The < comparison binds before ^. Not inverted, LengthSigned -4 with
			// counter-clockwise turning gives true ^ false, so the line becomes Right; clockwise
			// gives false and checks go on. An inverted element needs a positive LengthSigned.
			if (shapeElement.IsInverted ? shapeLine.LengthSigned > 0 : shapeLine.LengthSigned < 0 ^ isClockwiseTurning)
			{
				shapeLine.ShapeMainLineType = ShapeMainLineType.Right;
				return;
			}

			if (shapeLine.IsConstant)
			{
				shapeLine.ShapeMainLineType = predecessorLine.Plain ? ShapeMainLineType.ObliqueConstantWithRadius : ShapeMainLineType.ObliqueConstant;
				return;
			}

			if (predecessorLine.ShapeCurveTypeForMainLine == ShapeCurveType.End)
			{
				shapeLine.ShapeMainLineType = ShapeMainLineType.ObliqueWithCurvature;
				return;
			}

			// The step is Width times WidthDirection for a line without length, else Width. With
			// the default limit 3: Length 0, Width 2, WidthDirection -1 gives 2, so Oblique unless
			// already a constant type; Width 5, Length 4 exceeds 3, giving Vertical, or
			// VerticalWithRadius after a plain predecessor, unless already a Diff type.
			if (Math.Abs(shapeLine.Length == 0 ? shapeLine.Width * shapeLine.WidthDirection : shapeLine.Width)
				 <= maxNarrowingStep)
			{
				if (shapeLine.ShapeMainLineType != ShapeMainLineType.ObliqueConstant && shapeLine.ShapeMainLineType != ShapeMainLineType.ObliqueConstantWithRadius)
				{
					shapeLine.ShapeMainLineType = ShapeMainLineType.Oblique;
				}
			}
			else if (shapeLine.ShapeMainLineType != ShapeMainLineType.Diff
				  && shapeLine.ShapeMainLineType != ShapeMainLineType.DiffWithRadius)
			{
				shapeLine.ShapeMainLineType = predecessorLine.Plain ? ShapeMainLineType.VerticalWithRadius : ShapeMainLineType.Vertical;
			}
		}

		/// <inheritdoc />
		public void SetMainlineFromLineObject(
		  ITableRefShapeLine shapeLineTable,
		  ITableItemRefShapeLine shapeLine,
		  ILineObject lineObject,
		  bool withoutChangingLineFunction = false,
		  bool directToShapeLineTable = false,
		  CoordinateType? baseCoordinates = null)
		{
			// Coordinates are copied into the shape line, relative to the base coordinates when
			// given.
			if (baseCoordinates.HasValue)
			{
				lineObject.CoordinatesToShapeLine(shapeLine, baseCoordinates.Value);
			}
			else
			{
				lineObject.CoordinatesToShapeLine(shapeLine);
			}

			// Unless told otherwise, the curve type is reset to None.
			if (!withoutChangingLineFunction)
			{
				shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.None;
			}
		}

		/// <inheritdoc />
		public IEnumerable<Key16> GetSubLines(
		  ITableRefShapeLine shapeLineTable,
		  IShapeElement shapeElement,
		  Key16 line)
		{
			// As an iterator this body runs only when enumeration starts, and it first stores the
			// table in the shared subLineTable field; callers here force it with ToList.
			this.subLineTable = shapeLineTable;
			Key16 currentLine = line;
			bool foundStart = false;
			// A line counts only if it is a static sub-line, the element's main line, of a type
			// isTypTB accepts, or has a LineRef15 link, and it is not virtual.
			bool outputLine =
				 (shapeLineTable[currentLine].RelationLNoType == RelationLNoType.StaticSubLine
				  || shapeLineTable[currentLine].Key == shapeElement.Line || shapeLineTable.isTypTB(shapeLineTable[currentLine].ShapeMainLineType)
				  || shapeLineTable[currentLine].LineRef15 != Key16.Empty) && !shapeLineTable[currentLine].IsVirtual;
			// The first walk follows FindNextSubLine from the given line until it returns null,
			// ending on the chain's last line; outputLine then reflects that line.
			while (!foundStart)
			{
				var nextLineKey = FindNextSubLine(currentLine);
				if (nextLineKey.IsNull)
				{
					foundStart = true;
				}
				else
				{
					currentLine = nextLineKey;
				}

				if (nextLineKey.IsNull == false)
				{
					ITableItemRefShapeLine nextLine = shapeLineTable[nextLineKey];
					outputLine =
						(nextLine.RelationLNoType == RelationLNoType.StaticSubLine
				  || nextLine.Key == shapeElement.Line || shapeLineTable.isTypTB(nextLine.ShapeMainLineType)
				  || nextLine.LineRef15 != Key16.Empty) && !nextLine.IsVirtual;
				}
			}

			// The second walk steps back through the Minus end, yielding keys until the chain ends
			// or reaches the starting line. For each it recurses into GetSubLines and continues
			// only if the first result passes the same tests minus the virtual check; Count and
			// First each enumerate the recursion, reassigning subLineTable.
			while (outputLine)
			{
				currentLine = this.GetNextSubLine(currentLine, ShapeObjectEnds.Minus);
				if (currentLine.IsNull)
				{
					break;
				}

				yield return currentLine;
				if (currentLine == line)
				{
					break;
				}

				var nextSubLineKey = GetSubLines(shapeLineTable, shapeElement, currentLine);
				if (nextSubLineKey.Count() == 0)
				{
					break;
				}
				else
				{
					ITableItemRefShapeLine nextLine = shapeLineTable[nextSubLineKey.First()];
					outputLine =
						nextLine.RelationLNoType == RelationLNoType.StaticSubLine
				  || nextLine.Key == shapeElement.Line || shapeLineTable.isTypTB(nextLine.ShapeMainLineType)
				  || nextLine.LineRef15 != Key16.Empty;
				}
			}
		}
	}
}
