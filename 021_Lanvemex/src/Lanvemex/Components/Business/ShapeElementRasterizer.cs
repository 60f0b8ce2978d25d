/*
 * Writes one shape element into the pattern's needle rows, as part of the RasterizeShapeElement
 * class, whose fields carry the shared state. Each pass walks rows amw to amx inclusive and scans
 * the edge cells in amy from left to right. At every left and right key it flips an in/out toggle,
 * copies the keys into the row arrays, and hands the cells on one side to a local FillCell, which
 * also marks them isInside. RasterizeStandard then lays a knitting element over the inside cells
 * through RasterNodes, and last a pattern element through RasterizePattern. In those later steps a
 * cell is written only when its stored level is at most this element's ZIndex (0 counts as 1), so
 * an equal level lets the later step win.
 */
namespace A
{
	using Lanvemex.Components.Business;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using Lanvemex.Components.Data.PatternData.KnittingElement;
	using Lanvemex.Components.Data.PatternData.Shape;
	using Lanvemex.Components.Data.PatternData.State;
	using Lanvemex.Components.Data.PatternData.Tables;

	/// <summary>
	/// Controls the rasterizing of a specific shape element.
	/// </summary>
	internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
	{
		/// <summary>
		/// Rasterizes a raw shape element into the needle data.
		/// </summary>
		private void RasterizeRaw()
		{
			var pattern = this.ams.Needles;
			var isCrasherShapeElement = this.amt.ShapeElementType == ShapeElementType.Crasher;
			// Starts at amx and is set to each row that has a left key, so after the loop it holds
			// a row index: the last row in the range with a left key.
			var firstColumnWithRawData = this.amx;
			var fillItemWidth = this.amt.ZIndex;
			// A Crasher keeps its ZIndex even when it is 0; its FillCell then only sets isInside,
			// and the level reaches the cells only through the clearing pass below.
			if (fillItemWidth == 0 && !isCrasherShapeElement)
			{
				fillItemWidth = 1;
			}

			for (var rowIndex = this.amw; rowIndex <= this.amx; rowIndex++)
			{
				var leftKeys = pattern.GetLeftKeys(rowIndex);
				var rightKeys = pattern.GetRightKeys(rowIndex);
				var topKeys = pattern.GetTopKeys(rowIndex);
				var bottomKeys = pattern.GetBottomKeys(rowIndex);
				var frontActions = pattern.GetFrontNeedleActions(rowIndex);
				var rearActions = pattern.GetRearNeedleActions(rowIndex);
				var symbols = pattern.GetSymbols(rowIndex);
				var actionLevels = pattern.GetNeedleActionLevels(rowIndex);
				var colorLevels = pattern.GetColorLevels(rowIndex);
				var flags = pattern.GetFlags(rowIndex);
				// The toggle is reset for each row and flipped by every left key and every right
				// key.
				var alreadyFirstColumnWithHorizontalKey = false;

				// Writes stitch actions, the ShapeFill symbol and both levels for non-Crasher
				// types; every type marks the cell inside, which the later fill steps rely on.
				void FillCell(int column)
				{
					if (!isCrasherShapeElement)
					{
						frontActions[column] = NeedleActionId.FrontStitch;
						rearActions[column] = NeedleActionId.RearStitch;
						symbols[column] = SymbolId.ShapeFill;
						actionLevels[column] = fillItemWidth;
						colorLevels[column] = fillItemWidth;
					}

					this.amy[rowIndex, column].isInside = true;
				}

				// Cells are written while the toggle is off. With a left key at column 3 and a
				// right key at column 7, columns 0 to 2 and 8 onward are written, and columns 3 to
				// 7 are not: the toggle is on when checked at both key cells and at the cells
				// between.
				for (var columnIndex = 0; columnIndex < this.ams.Width; columnIndex++)
				{
					var mcell = this.amy[rowIndex, columnIndex];
					if (!mcell.IsEmpty)
					{
						if (mcell.leftKey != 0)
						{
							alreadyFirstColumnWithHorizontalKey = !alreadyFirstColumnWithHorizontalKey;
							leftKeys[columnIndex] = new Key16(mcell.leftKey);
							if (isCrasherShapeElement)
							{
								// A Crasher also flags the cells where a span starts and ends, so
								// later code can find them.
								flags[columnIndex] = flags[columnIndex].WithCrasherStart(true);
							}

							firstColumnWithRawData = rowIndex;
						}

						if (!alreadyFirstColumnWithHorizontalKey)
						{
							FillCell(columnIndex);
						}

						if (mcell.rightKey != 0)
						{
							alreadyFirstColumnWithHorizontalKey = !alreadyFirstColumnWithHorizontalKey;
							rightKeys[columnIndex] = new Key16(mcell.rightKey);
							if (isCrasherShapeElement)
							{
								flags[columnIndex] = flags[columnIndex].WithCrasherEnd(true);
							}
						}

						if (mcell.topKey != 0)
						{
							topKeys[columnIndex] = new Key16(mcell.topKey);
						}

						if (mcell.bottomKey != 0)
						{
							bottomKeys[columnIndex] = new Key16(mcell.bottomKey);
						}
					}
					else if (!alreadyFirstColumnWithHorizontalKey)
					{
						FillCell(columnIndex);
					}
				}
			}

			// Runs only when a left key was found before the last row, for example amw 10, amx 14
			// and left keys up to row 12: rows 13 and 14 are then checked.
			if (firstColumnWithRawData < this.amx)
			{
				var statContainer = this.ams.Needles;
				// The front actions of the last keyed row act as a column mask: only columns
				// holding FrontStitch there are cleared in the rows below.
				var rowStyleBack = pattern.GetFrontNeedleActions(firstColumnWithRawData);
				for (var j = firstColumnWithRawData + 1; j <= this.amx; j++)
				{
					// A row is cleared only if some entry returned by acty for it has a nonzero
					// Key.
					if (statContainer.acty(j).Any(k => k.Key != 0))
					{
						var sp = pattern.GetFrontNeedleActions(j);
						var sr = pattern.GetRearNeedleActions(j);
						var frontColorKeys = pattern.GetFrontColorKeys(j);
						var rearColorKeys = pattern.GetRearColorKeys(j);
						var symbol = pattern.GetSymbols(j);
						var actionLevels = pattern.GetNeedleActionLevels(j);
						var colorLevels = pattern.GetColorLevels(j);
						for (var index = 0; index < rowStyleBack.Length; index++)
						{
							if (rowStyleBack[index] != NeedleActionId.FrontStitch)
							{
								continue;
							}

							// Clears the actions, symbol and colour keys but still sets both
							// levels to this element's level.
							sp[index] = NeedleActionId.None;
							sr[index] = NeedleActionId.None;
							symbol[index] = SymbolId.Empty;
							actionLevels[index] = fillItemWidth;
							colorLevels[index] = fillItemWidth;
							frontColorKeys[index] = Key16.Empty;
							rearColorKeys[index] = Key16.Empty;
						}
					}
				}
			}
		}

		/// <summary>
		/// Rasterizes a Master shape element into the needle data.
		/// </summary>
		private void RasterizeMaster()
		{
			var pattern = this.ams.Needles;
			for (var rowIndex = this.amw; rowIndex <= this.amx; rowIndex++)
			{
				var leftKeys = pattern.GetLeftKeys(rowIndex);
				var rightKeys = pattern.GetRightKeys(rowIndex);
				var topKeys = pattern.GetTopKeys(rowIndex);
				var bottomKeys = pattern.GetBottomKeys(rowIndex);
				var frontActions = pattern.GetFrontNeedleActions(rowIndex);
				var rearActions = pattern.GetRearNeedleActions(rowIndex);
				var symbols = pattern.GetSymbols(rowIndex);
				var actionLevels = pattern.GetNeedleActionLevels(rowIndex);
				var colorLevels = pattern.GetColorLevels(rowIndex);
				// Same as the Raw pass for non-Crasher types, without the Crasher flags and
				// without the clearing of trailing rows; level 0 is taken as 1.
				var z = this.amt.ZIndex == 0 ? 1 : this.amt.ZIndex;
				var alreadyFirstColumnWithHorizontalKey = false;

				void FillCell(int column)
				{
					frontActions[column] = NeedleActionId.FrontStitch;
					rearActions[column] = NeedleActionId.RearStitch;
					symbols[column] = SymbolId.ShapeFill;
					actionLevels[column] = z;
					colorLevels[column] = z;
					this.amy[rowIndex, column].isInside = true;
				}

				for (var columnIndex = 0; columnIndex < this.ams.Width; columnIndex++)
				{
					var mcell = this.amy[rowIndex, columnIndex];
					if (!mcell.IsEmpty)
					{
						if (mcell.leftKey != 0)
						{
							alreadyFirstColumnWithHorizontalKey = !alreadyFirstColumnWithHorizontalKey;
							leftKeys[columnIndex] = new Key16(mcell.leftKey);
						}

						if (!alreadyFirstColumnWithHorizontalKey)
						{
							FillCell(columnIndex);
						}

						if (mcell.rightKey != 0)
						{
							alreadyFirstColumnWithHorizontalKey = !alreadyFirstColumnWithHorizontalKey;
							rightKeys[columnIndex] = new Key16(mcell.rightKey);
						}

						if (mcell.topKey != 0)
						{
							topKeys[columnIndex] = new Key16(mcell.topKey);
						}

						if (mcell.bottomKey != 0)
						{
							bottomKeys[columnIndex] = new Key16(mcell.bottomKey);
						}
					}
					else if (!alreadyFirstColumnWithHorizontalKey)
					{
						FillCell(columnIndex);
					}
				}
			}
		}

		/// <summary>
		/// Rasterizes a Crasher shape element into the needle data.
		/// </summary>
		private void RasterizeCrasher()
		{
			var pattern = this.ams.Needles;
			for (var rowIndex = this.amw; rowIndex <= this.amx; rowIndex++)
			{
				var leftKeys = pattern.GetLeftKeys(rowIndex);
				var rightKeys = pattern.GetRightKeys(rowIndex);
				var topKeys = pattern.GetTopKeys(rowIndex);
				var bottomKeys = pattern.GetBottomKeys(rowIndex);
				var frontActions = pattern.GetFrontNeedleActions(rowIndex);
				var rearActions = pattern.GetRearNeedleActions(rowIndex);
				var symbols = pattern.GetSymbols(rowIndex);
				var flags = pattern.GetFlags(rowIndex);
				var actionLevels = pattern.GetNeedleActionLevels(rowIndex);
				var colorLevels = pattern.GetColorLevels(rowIndex);
				var frontColorKeys = pattern.GetFrontColorKeys(rowIndex);
				var rearColorKeys = pattern.GetRearColorKeys(rowIndex);
				var fillItemWidth = this.amt.ZIndex == 0 ? 1 : this.amt.ZIndex;
				var alreadyFirstColumnWithHorizontalKey = false;
				// Uses the X origin of the element marked as reference in the current shape; First
				// throws if no element is so marked.
				var mainOffsetX = this.ams.CurrentRasterizeSingleShape.GetElements().First(r => r.IsReference).Origin.X;
				// Compares the first point of the left side, or of the right side when there is
				// none, with that origin. The result is the same for every row, so all filled
				// cells get either the external or the internal edge flag.
				var edgeIsExternal = this.HasLeftSide
					? this.amu.GetPoints().First().X < mainOffsetX
					: this.amv.GetPoints().First().X < mainOffsetX;

				void FillCell(int column)
				{
					frontActions[column] = NeedleActionId.FrontStitch;
					rearActions[column] = NeedleActionId.RearStitch;
					symbols[column] = SymbolId.ShapeFill;
					// Colour keys are reset to the empty colour definition, so earlier colours in
					// the span are dropped.
					frontColorKeys[column] = ColorKeyDefinitions.Empty.ToKey16();
					rearColorKeys[column] = ColorKeyDefinitions.Empty.ToKey16();
					flags[column] = edgeIsExternal ? flags[column].WithExternalEdge(true) : flags[column].WithInternalEdge(true);
					actionLevels[column] = fillItemWidth;
					colorLevels[column] = fillItemWidth;
					this.amy[rowIndex, column].isInside = true;
				}

				for (var columnIndex = 0; columnIndex < this.ams.Width; columnIndex++)
				{
					var mcell = this.amy[rowIndex, columnIndex];
					if (!mcell.IsEmpty)
					{
						if (mcell.leftKey != 0)
						{
							alreadyFirstColumnWithHorizontalKey = !alreadyFirstColumnWithHorizontalKey;
							leftKeys[columnIndex] = new Key16(mcell.leftKey);
						}

						// Cells are written while the toggle is on, the opposite of the Raw and
						// Master passes. With a left key at 3 and a right key at 7, columns 3 to 7
						// are written, both key cells included, because the left key turns the
						// toggle on before the check and the right key turns it off after it.
						if (alreadyFirstColumnWithHorizontalKey)
						{
							FillCell(columnIndex);
						}

						if (mcell.rightKey != 0)
						{
							alreadyFirstColumnWithHorizontalKey = !alreadyFirstColumnWithHorizontalKey;
							rightKeys[columnIndex] = new Key16(mcell.rightKey);
						}

						if (mcell.topKey != 0)
						{
							topKeys[columnIndex] = new Key16(mcell.topKey);
						}

						if (mcell.bottomKey != 0)
						{
							bottomKeys[columnIndex] = new Key16(mcell.bottomKey);
						}
					}
					else if (alreadyFirstColumnWithHorizontalKey)
					{
						FillCell(columnIndex);
					}
				}
			}
		}

		/// <summary>
		/// Render the shape element as a solid or transparent fill.
		/// </summary>
		private void RasterizeStandard()
		{
			var pattern = this.ams.Needles;
			var isInsideEdge = false;
			var isInsideNodes = false;
			Key16? colorKey = default(Key16?);
			NeedleActionId? frontAction = default(NeedleActionId?);
			NeedleActionId? rearAction = default(NeedleActionId?);
			var fillItemWidth = this.amt.ZIndex;
			if (fillItemWidth == 0)
			{
				fillItemWidth = 1;
			}

			var fill = this.amt.FillOptionsRef;
			UnionKeyOrId key;
			// Chooses what FillCell writes. Any kind other than these two leaves both flags off,
			// so the scan below only marks cells inside before the pattern step.
			switch (fill.FillKind)
			{
				case FillKind.WHOLETRANSPARENT:
					{
						isInsideEdge = true;
						// A zero colour key means no colour is written; the colour already in the
						// cells stays.
						if (fill.FillColorKey.Key != 0)
						{
							colorKey = fill.FillColorKey;
						}

						key = fill.FillElement;
						if (key.IsEmpty)
						{
							break;
						}

						// A fill element that names a needle action gives the front and rear
						// actions to write. Any other non-empty element is treated as a knitting
						// element and laid down after the scan.
						if (this.ams.ElementCatalog.ContainsNeedleAction(fill.FillElement))
						{
							key = fill.FillElement;
							var pair = this.ams.ElementCatalog.GetNeedleAction(key.ToString());
							frontAction = pair.FrontAction;
							rearAction = pair.RearAction;
						}
						else
						{
							isInsideNodes = true;
						}

						break;
					}

				case FillKind.IDENTIFIER:
					{
						key = fill.FillElement;
						if (!key.IsEmpty)
						{
							isInsideNodes = true;
						}

						break;
					}
			}

			for (var rowIndex = this.amw; rowIndex <= this.amx; rowIndex++)
			{
				var leftKeys = pattern.GetLeftKeys(rowIndex);
				var rightKeys = pattern.GetRightKeys(rowIndex);
				var topKeys = pattern.GetTopKeys(rowIndex);
				var bottomKeys = pattern.GetBottomKeys(rowIndex);
				// The row's length. When it is 0, keyed cells are handled as empty, so no keys are
				// copied and the toggle never flips.
				var staffelLaenge = Enumerable.Count(pattern.GetFrontColorKeys(rowIndex));
				var frontActions = pattern.GetFrontNeedleActions(rowIndex);
				var rearActions = pattern.GetRearNeedleActions(rowIndex);
				var actionKeys = pattern.GetActionKeys(rowIndex);
				var symbols = pattern.GetSymbols(rowIndex);
				var actionLevels = pattern.GetNeedleActionLevels(rowIndex);
				var frontColorKeys = pattern.GetFrontColorKeys(rowIndex);
				var rearColorKeys = pattern.GetRearColorKeys(rowIndex);
				var colorLevels = pattern.GetColorLevels(rowIndex);
				// The starting state of the toggle depends on aml.X: when it is below 1, cells
				// before the first left key are written and the span between keys is skipped.
				var isInWork = this.aml.X < 1;

				void FillCell(int column)
				{
					if (isInsideEdge)
					{
						// Actions are written only where the stored level is at most this
						// element's level; rearAction is always set together with frontAction.
						if (frontAction.HasValue && actionLevels[column] <= fillItemWidth)
						{
							// On a half-gauge machine only even columns get the fill action; odd
							// columns are set to None but still get the symbol and level.
							if (column % 2 == 0 || !this.ams.IsHalfGauge)
							{
								frontActions[column] = frontAction.Value;
								rearActions[column] = rearAction.Value;
							}
							else
							{
								frontActions[column] = NeedleActionId.None;
								rearActions[column] = NeedleActionId.None;
							}

							symbols[column] = SymbolId.FillArea;
							actionKeys[column] = Key16.Empty;
							actionLevels[column] = fillItemWidth;
						}

						// Colour is gated by its own level, separately from the action level.
						if (colorKey.HasValue && colorLevels[column] <= fillItemWidth)
						{
							frontColorKeys[column] = colorKey.Value;
							rearColorKeys[column] = colorKey.Value;
							colorLevels[column] = fillItemWidth;
						}
					}

					// Every visited cell on the written side is marked inside, even when the fill
					// kind writes nothing.
					this.amy[rowIndex, column].isInside = true;
				}

				var xcolumnStart = this.amj.X;
				// Only columns from amj.X to amk.X are scanned, and never beyond the pattern
				// width.
				while (xcolumnStart <= this.amk.X && xcolumnStart < this.ams.Width)
				{
					var mcell = this.amy[rowIndex, xcolumnStart];
					if (!mcell.IsEmpty && staffelLaenge > 0)
					{
						if (mcell.leftKey != 0)
						{
							isInWork = !isInWork;
							leftKeys[xcolumnStart] = new Key16(mcell.leftKey);
						}

						if (isInWork)
						{
							FillCell(xcolumnStart);
						}

						if (mcell.rightKey != 0)
						{
							isInWork = !isInWork;
							rightKeys[xcolumnStart] = new Key16(mcell.rightKey);
						}

						if (mcell.topKey != 0)
						{
							topKeys[xcolumnStart] = new Key16(mcell.topKey);
						}

						if (mcell.bottomKey != 0)
						{
							bottomKeys[xcolumnStart] = new Key16(mcell.bottomKey);
						}
					}
					else if (isInWork)
					{
						FillCell(xcolumnStart);
					}

					xcolumnStart++;
				}
			}

			if (isInsideNodes)
			{
				if (fill.FillKind == FillKind.WHOLETRANSPARENT)
				{
					// Transparent fill with a knitting element: the element is laid down from the
					// top-left corner of the bounds, amj.
					var aa = this.ams.ElementCatalog.GetRegionizedElement(fill.FillElement);
					if (aa != null)
					{
						if (aa.ElementData != null)
						{
							var aj = aa?.GetRegionizedData(fill.FillElement, false, false);
							if (aj != null)
							{
								this.RasterNodes(aj, this.amj.X, this.amj.Y);
							}

							// When references are updated, a fill element given by id is replaced
							// with the key of the data that was read.
							if (this.ams.UpdateReferences)
							{
								key = fill.FillElement;
								if (key.IsId)
								{
									fill.FillElement = new UnionKeyOrId(aj.MetaData.Key);
								}
							}
						}
					}
				}
				else
				{
					// For an identifier fill, a missing element returns from the method at once.
					// This also skips the pattern-element step at the end.
					var al = this.ams.ElementCatalog.GetRegionizedElement(fill.FillElement)?.ElementData.Element;
					if (al == null)
					{
						return;
					}

					int continuationOffsetX;
					int continuationOffsetY;
					// Picks the anchor of the repeat. Base uses the reference element: the last
					// point of its left side, or the start of its right side. Otherwise this
					// element's own left or right side start is used. The fill distances shift the
					// anchor in both cases.
					if (fill.FillReferenceStartPosition == ShapeElementReferencePosition.Base)
					{
						var mainElement = this.ams.CurrentRasterizeSingleShape.GetElements().First(r => r.IsReference);
						if (mainElement.HasLeftSide)
						{
							continuationOffsetX = mainElement.amu.GetPoints().Last().X + fill.FillDistanceStitchesX;
							continuationOffsetY = mainElement.amu.GetPoints().Last().Y + fill.FillDistanceStitchesY;
						}
						else
						{
							continuationOffsetX = mainElement.amv.StartPosition.X + fill.FillDistanceStitchesX;
							continuationOffsetY = mainElement.amv.StartPosition.Y + fill.FillDistanceStitchesY;
						}
					}
					else if (this.HasLeftSide)
					{
						continuationOffsetX = this.amu.StartPosition.X + fill.FillDistanceStitchesX;
						continuationOffsetY = this.amu.StartPosition.Y + fill.FillDistanceStitchesY;
					}
					else
					{
						continuationOffsetX = this.amv.StartPosition.X + fill.FillDistanceStitchesX;
						continuationOffsetY = this.amv.StartPosition.Y + fill.FillDistanceStitchesY;
					}

					// Existing symbols are kept only in Editing mode, and only when the fill asks
					// for it.
					var checkSymbol = fill.KeepExistingSymbols && this.ams.Mode == RasterizeMode.Editing;
					this.RasterNodes(al, continuationOffsetX, continuationOffsetY, checkSymbol);
					if (this.ams.UpdateReferences)
					{
						key = fill.FillElement;
						if (key.IsId)
						{
							var backgroundKey = al.MetaData.Key;
							fill.FillElement = new UnionKeyOrId(backgroundKey);
						}
					}
				}
			}

			// Runs after the needle-action and knitting-element fills, so at the same level its
			// symbols and colours replace theirs.
			if (!fill.FillPatternElement.IsEmpty)
			{
				if (fill.PatternMode == FillPatternMode.Repeat)
				{
					this.RasterizePatternRepeat(fill);
				}
				else
				{
					this.RasterizePatternSingle(fill);
				}
			}
		}

		/// <summary>
		/// Rasterizes the repeat of a knitting element into the inside of the shape element.
		/// </summary>
		/// <param name="element">The knitting element data containing the template rows.</param>
		/// <param name="startX">The column the repeat is aligned to.</param>
		/// <param name="startY">The row the repeat is aligned to.</param>
		/// <param name="checkSymbol">Whether cells that already hold a symbol keep it.</param>
		private void RasterNodes(IRegionizedKnittingElementData element, int startX, int startY, bool checkSymbol = false)
		{
			SymbolId[] templateSymbols = default;
			Key16[] templateFrontColors = default;
			Key16[] templateRearColors = default;
			var pattern = this.ams.Needles;
			// The template's rows and needle count set the repeat size in each direction.
			var canvasRows = element.StateData.Rows.ToArray();
			var rowCount = canvasRows.Length;
			var columnCount = element.StateData.NrOfNeedles;
			var fillItemWidth = this.amt.ZIndex;
			if (fillItemWidth == 0)
			{
				fillItemWidth = 1;
			}

			// Moves the anchor up by whole template heights until it is at or above amw. For
			// example, amw 10, 4 rows and startY 17 give 13 and then 9, so row 10 uses template
			// row 1.
			while (startY > this.amw && rowCount > 0)
			{
				startY -= rowCount;
			}

			// Moves the anchor left by whole template widths until it is at or left of amj.X.
			while (startX > this.amj.X && columnCount > 0)
			{
				startX -= columnCount;
			}

			// templateColumn is not reset per row. It advances only on inside cells, carries over
			// into the next row, and wraps at columnCount.
			ushort templateRow = 0;
			ushort templateColumn = 0;
			// Rows before the first shape row are walked without writing so templateRow advances
			// and the template phase matches the anchor. The upper bound is inclusive, as in the
			// other passes, so the last shape row is written too.
			for (var rowIndex = startY; rowIndex <= this.amx; rowIndex++)
			{
				if (rowIndex >= this.amw)
				{
					var frontActions = pattern.GetFrontNeedleActions(rowIndex);
					var rearActions = pattern.GetRearNeedleActions(rowIndex);
					var symbols = pattern.GetSymbols(rowIndex);
					var actionKeys = pattern.GetActionKeys(rowIndex);
					var elementKeys = pattern.GetElementKeys(rowIndex);
					var elementColumns = pattern.GetElementColumns(rowIndex);
					var elementRows = pattern.GetElementRows(rowIndex);
					var actionLevels = pattern.GetNeedleActionLevels(rowIndex);
					var frontColorKeys = pattern.GetFrontColorKeys(rowIndex);
					var rearColorKeys = pattern.GetRearColorKeys(rowIndex);
					var colorLevels = pattern.GetColorLevels(rowIndex);
					// The template row for this shape row; templateRow wraps at rowCount further
					// down.
					var canvasRow = (ISimpleRowData)canvasRows[templateRow];
					canvasRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).TryGetInternalBuffer(out templateSymbols);
					canvasRow.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).TryGetInternalBuffer(out templateFrontColors);
					canvasRow.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).TryGetInternalBuffer(out templateRearColors);
					for (var columnIndex = startX; columnIndex <= this.amk.X; columnIndex++)
					{
						var mcell = this.amy[rowIndex, columnIndex];
						if (mcell.isInside)
						{
							// Where the level allows, the cell becomes an Element action that
							// records the element key and its template column and row. Any action
							// key is cleared.
							if (actionLevels[columnIndex] <= fillItemWidth)
							{
								// With checkSymbol set, a cell that already has a symbol keeps it,
								// but the element action is still written.
								if (!checkSymbol || symbols[columnIndex] == SymbolId.Empty)
								{
									symbols[columnIndex] = templateSymbols[templateColumn];
								}

								frontActions[columnIndex] = NeedleActionId.Element;
								rearActions[columnIndex] = NeedleActionId.Element;
								actionLevels[columnIndex] = fillItemWidth;
								actionKeys[columnIndex] = Key16.Empty;
								elementKeys[columnIndex] = element.MetaData.Key;
								elementColumns[columnIndex] = templateColumn;
								elementRows[columnIndex] = templateRow;
							}

							// Template cells with both colour keys zero leave the existing colours
							// in place.
							if (templateFrontColors[templateColumn].Key != 0 || templateRearColors[templateColumn].Key != 0)
							{
								if (colorLevels[columnIndex] <= fillItemWidth)
								{
									frontColorKeys[columnIndex] = templateFrontColors[templateColumn];
									rearColorKeys[columnIndex] = templateRearColors[templateColumn];
									colorLevels[columnIndex] = fillItemWidth;
								}
							}

							templateColumn++;
							if (templateColumn >= columnCount)
							{
								templateColumn = 0;
							}
						}
					}
				}

				// Advances on every row from startY, including rows above amw, so the template row
				// stays aligned with the anchor.
				templateRow++;
				if (templateRow == rowCount)
				{
					templateRow = 0;
				}
			}
		}

		/// <summary>
		/// Writes the fill's pattern element over the inside of the shape element, repeated.
		/// </summary>
		private void RasterizePatternRepeat(IShapeElementFillOptionsRef fill)
		{
			// Tiles the pattern element over all inside cells.
			this.RasterizePattern(fill, true);
		}

		/// <summary>
		/// Writes the fill's pattern element once into the inside of the shape element.
		/// </summary>
		private void RasterizePatternSingle(IShapeElementFillOptionsRef fill)
		{
			// Places the pattern element once; cells outside its extent are left alone.
			this.RasterizePattern(fill, false);
		}

		/// <summary>
		/// Writes the symbols and colours of the fill's pattern element (the catalog's) into the inside
		/// cells, its first row and column at the shape's top left bound moved by the fill distances;
		/// repeated, or once, where the levels let this element write.
		/// </summary>
		private void RasterizePattern(IShapeElementFillOptionsRef fill, bool repeat)
		{
			// Nothing is written when the catalog has no such pattern element.
			var entry = this.ams.ElementCatalog.GetPatternElement(fill.FillPatternElement);
			if (entry == null)
			{
				return;
			}

			var rows = entry.PatternElement.StateData.Rows.ToArray();
			var columnCount = entry.PatternElement.StateData.NrOfNeedles;
			var pattern = this.ams.Needles;
			var level = this.amt.ZIndex == 0 ? 1 : this.amt.ZIndex;
			for (var rowIndex = this.amw; rowIndex <= this.amx; rowIndex++)
			{
				// Pattern row 0 falls on the first shape row moved down by the Y fill distance.
				// For example, amw 10 and distance 2 put pattern row 0 at row 12.
				var patternRow = rowIndex - this.amw - fill.FillDistanceStitchesY;
				// Empty patterns are skipped. A single placement also skips rows outside the
				// pattern's height.
				if (rows.Length == 0 || (!repeat && (patternRow < 0 || patternRow >= rows.Length)))
				{
					continue;
				}

				// The double modulo wraps negative offsets into range, because C# % keeps the sign
				// of the dividend. With 3 rows, -2 becomes ((-2 % 3) + 3) % 3 = 1.
				var row = (ISimpleRowData)rows[((patternRow % rows.Length) + rows.Length) % rows.Length];
				row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).TryGetInternalBuffer(out SymbolId[] patternSymbols);
				row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).TryGetInternalBuffer(out Key16[] patternFrontColors);
				row.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).TryGetInternalBuffer(out Key16[] patternRearColors);
				var symbols = pattern.GetSymbols(rowIndex);
				var actionLevels = pattern.GetNeedleActionLevels(rowIndex);
				var frontColorKeys = pattern.GetFrontColorKeys(rowIndex);
				var rearColorKeys = pattern.GetRearColorKeys(rowIndex);
				var colorLevels = pattern.GetColorLevels(rowIndex);
				// Columns start at amj.X but never below 0, and stop at amk.X or the pattern
				// width, whichever comes first.
				for (var columnIndex = Math.Max(this.amj.X, 0); columnIndex <= this.amk.X && columnIndex < this.ams.Width; columnIndex++)
				{
					var patternColumn = columnIndex - this.amj.X - fill.FillDistanceStitchesX;
					// Only inside cells are written, as set by FillCell; with a single placement,
					// columns outside the pattern's width are skipped.
					if (!this.amy[rowIndex, columnIndex].isInside || columnCount == 0 || (!repeat && (patternColumn < 0 || patternColumn >= columnCount)))
					{
						continue;
					}

					patternColumn = ((patternColumn % columnCount) + columnCount) % columnCount;
					// Symbols are gated by the action level but write no action, so an existing
					// action stays under the new symbol.
					if (patternSymbols != null && actionLevels[columnIndex] <= level)
					{
						symbols[columnIndex] = patternSymbols[patternColumn];
						actionLevels[columnIndex] = level;
					}

					// Colours are written only when the pattern row has both front and rear colour
					// data.
					if (patternFrontColors != null && patternRearColors != null && colorLevels[columnIndex] <= level)
					{
						frontColorKeys[columnIndex] = patternFrontColors[patternColumn];
						rearColorKeys[columnIndex] = patternRearColors[patternColumn];
						colorLevels[columnIndex] = level;
					}
				}
			}
		}
	}
}
