/*
 * Writes one shape mark of a floating form into that form's raster buffer. LinePosition computes
 * the mark's anchor cell from the shape form's start points plus the mark's stitch offset, or
 * returns a position set earlier for proxy marks. Rasterize uses the anchor and picks a path by
 * the mark's content: a regionized knitting element is tiled over several rows, a needle action
 * fills part of one row, and a pattern element is stamped around the anchor according to its
 * alignment. Each cell is written only when its stored priority is not above this mark's Priority,
 * and symbol and color writes are reported to the form's InfoCenter. Unknown elements, invalid
 * regionized data and anchors outside the raster add messages to the form's Messages and do not
 * throw; a keyed pattern element or an unhandled alignment throws.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace A
{
	/// <summary>
	/// A ShapeMark that has changes to be able to render in a FloatingForm
	/// </summary>
	internal sealed class RasterizeShapeMark : IRasterizeShapeMark
	{
		/// <summary>
		/// Shared context for every step: it supplies the raster buffer, element catalog, message
		/// list, InfoCenter, shape and view flags.
		/// </summary>
		private readonly FloatingFormContext floatingForm;
		private readonly ITableItemRefShapeMark shapeMark;
		/// <summary>
		/// Null when the two-argument or copy constructor was used and no ShapeForm was assigned;
		/// LinePosition then returns the default position and ShapeLine returns null.
		/// </summary>
		private ShapeFormItem shapeForm;

		// optional changed position of the proxy
		private Position<int>? proxyPosition = null;

		public RasterizeShapeMark(FloatingFormContext floatingForm, ITableItemRefShapeMark shapeMark, ShapeFormItem shapeForm)
		{
			this.floatingForm = floatingForm;
			this.shapeMark = shapeMark;
			this.shapeForm = shapeForm;
		}

		/// <summary>
		/// Leaves the shape form null, so the position is the default one unless ShapeForm is set
		/// or, for a proxy, LinePosition is set.
		/// </summary>
		public RasterizeShapeMark(FloatingFormContext floatingForm, ITableItemRefShapeMark shapeMark)
		{
			this.floatingForm = floatingForm;
			this.shapeMark = shapeMark;
		}

		/// <summary>
		/// Takes over the context and the mark but not the shape form or a proxy position, so the
		/// copy starts with the default position until ShapeForm is assigned.
		/// </summary>
		public RasterizeShapeMark(RasterizeShapeMark other)
		{
			this.shapeMark = other.shapeMark;
			this.floatingForm = other.floatingForm;
		}

		/// <summary>
		/// The mark of a rasterized shape line (<see cref="RasterizeShapeLine.InitShapeMarks"/>): in
		/// the operation's floating form, on the line's shape form.
		/// </summary>
		public RasterizeShapeMark(OperationData operationData, ITableItemRefShapeMark shapeMark, RasterizeShapeLine shapeLine)
			: this(operationData.FloatingForm, shapeMark, new ShapeFormItem(shapeLine))
		{
		}

		/// <summary>
		/// The order the marks of a line are gone through in: the mark's z index.
		/// </summary>
		public int Order
		{
			get
			{
				return this.shapeMark.ZIndex;
			}
		}

		/// <summary>
		/// Sorts the mark's transfers; a mark rasterized here keeps none (it writes the raster
		/// directly), so there is nothing to sort.
		/// </summary>
		public void SortTransferList()
		{
		}

		public ISingleShape SingleShape
		{
			get
			{
				return this.floatingForm.SingleShape;
			}
		}

		/// <summary>
		/// Write priority for every raster cell this mark touches: the shape's XHeight, but never
		/// below 4.
		/// </summary>
		public int Priority
		{
			get
			{
				int xHeight = this.SingleShape.XHeight;
				// Clamps the priority, for example XHeight 2 gives 4 and XHeight 7 stays 7.
				if (xHeight < 4)
				{
					xHeight = 4;
				}
				return xHeight;
			}
		}

		/// <summary>
		/// Raster cell the mark is anchored at; both the rasterize methods and the region side test
		/// in RasterizeRegionizedElement read it.
		/// </summary>
		public Position<int> LinePosition
		{
			get
			{
				// A position set through the setter takes precedence over everything computed
				// below.
				if (this.proxyPosition != null)
				{
					return this.proxyPosition.Value;
				}
				if (this.shapeForm == null)
				{
					return default(Position<int>);
				}
				Position<int> position = new Position<int>(0, 0);
				int num;
				// In the linked view the horizontal stitch offset is doubled, for example an
				// offset of 3 becomes 6 columns; the vertical offset is never scaled.
				if (!this.floatingForm.IsLinkedView)
				{
					num = this.shapeMark.OffsetInStitchesAtShapeLine.X;
				}
				else
				{
					num = this.shapeMark.OffsetInStitchesAtShapeLine.X * 2;
				}
				int x = num;
				int y = this.shapeMark.OffsetInStitchesAtShapeLine.Y;
				Position<int>? start;
				// Marks on the right half start from RightStart; without it they fall back to
				// Start and, for center anchored lines, move one column left.
				if (this.ShapeLine.LineLocationForMainLine == LineLocation.RightHalf)
				{
					start = this.shapeForm.RightStart;
					if (start.HasValue)
					{
						position.Y = start.Value.Y + y;
						position.X = start.Value.X + x;
					}
					else
					{
						position.Y = this.shapeForm.Start.Y + y;
						position.X = this.shapeForm.Start.X + x;
						if (this.ShapeLine.SideAnchor == ShapeSideAnchor.CenterBottom || this.ShapeLine.SideAnchor == ShapeSideAnchor.CenterTop)
						{
							position.X = position.X - 1;
						}
					}
				}
				else
				{
					// All other lines start from LeftStart; without it they fall back to LeftEnd
					// and, for center anchored lines, move two columns left.
					start = this.shapeForm.LeftStart;
					if (start.HasValue)
					{
						position.Y = start.Value.Y + y;
						position.X = start.Value.X + x;
					}
					else
					{
						position.Y = this.shapeForm.LeftEnd.Y + y;
						position.X = this.shapeForm.LeftEnd.X + x;
						if (this.ShapeLine.SideAnchor == ShapeSideAnchor.CenterBottom || this.ShapeLine.SideAnchor == ShapeSideAnchor.CenterTop)
						{
							position.X = position.X - 2;
						}
					}
				}
				// For drawer elements the anchor moves by the shape's YHeight.
				if (this.floatingForm.ElementType == PatternElementType.Drawer)
				{
					position.Y = position.Y + this.SingleShape.YHeight;
				}
				// The grading offset is added only when the shape form lies in grading and the
				// shape data actually has grading.
				if (this.shapeForm.IsInGrading)
				{
					IShapeData shapeData = this.SingleShape.ShapeData;
					IGradingData grading;
					if (shapeData == null)
					{
						grading = null;
					}
					else
					{
						grading = shapeData.Grading;
					}
					if (grading != null)
					{
						position.Y = position.Y + this.floatingForm.Shape.GradingOffsetY;
					}
				}
				// In the linked view the column is forced to be odd, for example 6 becomes 5 while
				// 7 stays.
				if (this.floatingForm.IsLinkedView && position.X % 2 == 0)
				{
					position.X = position.X - 1;
				}
				return position;
			}
			set
			{
				// Only proxy marks accept a new position; it is stored and overrides the computed
				// one from then on, and other marks get an InvalidOperationException.
				if (this.shapeMark.MarkContentKind == MarkContentKind.Proxy)
				{
					this.proxyPosition = new Position<int>?(value);
					return;
				}
				else
				{
					String message = StringTable.Get(70834);
					throw new InvalidOperationException(message);
				}
			}
		}

		public Lanvemex.Components.Data.PatternData.Shape.ShapeSide KnittingElementAlignment
		{
			get
			{
				return this.shapeMark.KnittingElementAlignment;
			}
		}

		public int NumberOfKnittingElements
		{
			get
			{
				return this.shapeMark.NumberOfKnittingElements;
			}
		}

		public UnionKeyOrId KnittingElement
		{
			get
			{
				return this.shapeMark.KnittingElement;
			}
		}

		public ITableItemRefShapeMark ShapeMark
		{
			get
			{
				return this.shapeMark;
			}
		}

		/// <summary>
		/// Null when there is no shape form; the raster writes then report a default line key to
		/// InfoCenter.
		/// </summary>
		public ITableItemRefShapeLine ShapeLine
		{
			get
			{
				ShapeFormItem shapeFormItem = this.shapeForm;
				if (shapeFormItem == null)
				{
					return null;
				}
				return shapeFormItem.ShapeLine;
			}
		}

		/// <summary>
		/// Setting this changes the base LinePosition starts from and the line key used in
		/// messages.
		/// </summary>
		public ShapeFormItem ShapeForm
		{
			get
			{
				return this.shapeForm;
			}
			set
			{
				this.shapeForm = value;
			}
		}

		/// <summary>
		/// In case of a Knitting Element, Rasterize places the element at the position of the shape mark.
		/// </summary>
		public void Rasterize()
		{
			UnionKeyOrId referencedElement;
			// Knitting element marks try three lookups in turn: regionized element, then needle
			// action, then report the element as unknown.
			if (this.shapeMark.MarkContentKind == MarkContentKind.KnittingElement)
			{
				referencedElement = this.shapeMark.KnittingElement;
				// An empty reference writes nothing and reports nothing.
				if (referencedElement.IsEmpty)
				{
					return;
				}
				ElementCatalog catalog = this.floatingForm.ElementCatalog;
				if (catalog.ContainsRegionizedElement(this.shapeMark.KnittingElement))
				{
					this.RasterizeRegionizedElement(this.shapeMark.KnittingElement);
					// With go-on enabled and an id reference, the catalog key of the regionized
					// element is written back to the mark's GoOnElementNumber, whether or not the
					// raster was written.
					if (this.floatingForm.IsWithGoOn)
					{
						referencedElement = this.shapeMark.KnittingElement;
						if (referencedElement.IsId)
						{
							FKey16 goOnElement = this.floatingForm.ElementCatalog.GetRegionizedElement(this.shapeMark.KnittingElement).ElementData.Key;
							this.shapeMark.GoOnElementNumber = goOnElement;
							return;
						}
					}
				}
				else if (catalog.ContainsNeedleAction(this.shapeMark.KnittingElement))
				{
					this.RasterizeNeedleAction(this.shapeMark.KnittingElement);
					return;
				}
				else
				{
					// An unknown element is reported only when the shape has no grading; with
					// grading it is skipped without a message.
					IShapeData shapeData = this.SingleShape.ShapeData;
					IGradingData grading;
					if (shapeData == null)
					{
						grading = null;
					}
					else
					{
						grading = shapeData.Grading;
					}
					if (grading == null)
					{
						// The message carries the form number and line key when a shape form
						// exists, otherwise zeros with just the mark key.
						if (this.ShapeForm != null)
						{
							List<EvidenceMessage> messages = this.floatingForm.Messages;
							ushort formNumber = this.ShapeForm.Field.Number;
							ushort lineKey = this.ShapeForm.Id.Key;
							ushort markKey = this.ShapeMark.Key.Key;
							referencedElement = this.ShapeMark.KnittingElement;
							messages.Add(new UnknownKnittingElementMessage(formNumber, lineKey, markKey, referencedElement.ToString()));
							return;
						}
						List<EvidenceMessage> messageList = this.floatingForm.Messages;
						ushort shapeMarkKey = this.ShapeMark.Key.Key;
						referencedElement = this.ShapeMark.KnittingElement;
						messageList.Add(new UnknownKnittingElementMessage(0, 0, shapeMarkKey, referencedElement.ToString()));
						return;
					}
				}
			}
			else
			{
				// Pattern element marks must reference by id; an empty reference does nothing and
				// a key reference throws.
				referencedElement = this.shapeMark.PatternElement;
				if (referencedElement.IsEmpty)
				{
					return;
				}
				referencedElement = this.shapeMark.PatternElement;
				if (referencedElement.IsKey)
				{
					throw new RasterizeApplicationException(StringTable.Get(70957));
				}
				this.RasterizePatternElement();
			}
		}

		/// <summary>
		/// Tiles a regionized knitting element NumberOfKnittingElements times side by side,
		/// starting at the anchor row and taking one raster row per element row.
		/// </summary>
		private void RasterizeRegionizedElement(UnionKeyOrId element)
		{
			if (element.IsEmpty)
			{
				return;
			}
			RegionizedElementEntry entry = this.floatingForm.ElementCatalog.GetRegionizedElement(element);
			IRegionizedKnittingElementData regionizedData;
			UnionKeyOrId referencedElement;
			ushort formNumber;
			ushort lineKey;
			// A missing catalog entry, or one whose generator is not regionized, is reported as an
			// invalid regionized element and nothing is written.
			if (entry == null || entry.ElementData.GeneratorType != GeneratorType.Regionized)
			{
				formNumber = 0;
				lineKey = 0;
				if (this.shapeForm != null)
				{
					formNumber = this.ShapeForm.Field.Number;
					lineKey = this.ShapeForm.Id.Key;
				}
				referencedElement = this.ShapeMark.KnittingElement;
				this.floatingForm.Messages.Add(new InvalidRegionizedElementMessage(formNumber, lineKey, this.ShapeMark.Key.Key, referencedElement.ToString()));
				return;
			}
			if (this.shapeForm != null)
			{
				// With a shape form, the variant is chosen by whether the form is inner; a null
				// result is reported as invalid.
				regionizedData = entry.GetRegionizedData(element, this.floatingForm.IsLinkedView, this.shapeForm.IsInner);
				if (regionizedData == null)
				{
					formNumber = 0;
					lineKey = 0;
					if (this.shapeForm != null)
					{
						formNumber = this.ShapeForm.Field.Number;
						lineKey = this.ShapeForm.Id.Key;
					}
					referencedElement = this.ShapeMark.KnittingElement;
					this.floatingForm.Messages.Add(new InvalidRegionizedElementMessage(formNumber, lineKey, this.ShapeMark.Key.Key, referencedElement.ToString()));
					return;
				}
			}
			else
			{
				// Without a shape form, the side is judged from the anchor: right only when its X
				// is strictly greater than the first shape form's start X.
				Position<int> linePosition = this.LinePosition;
				Position<int> firstStart = this.floatingForm.Shape.GetShapeForms().First<ShapeFormItem>().Start;
				bool isRight = linePosition.X > firstStart.X;
				regionizedData = entry.GetRegionizedData(element, this.floatingForm.IsLinkedView, isRight);
				if (regionizedData == null)
				{
					formNumber = 0;
					lineKey = 0;
					if (this.shapeForm != null)
					{
						formNumber = this.ShapeForm.Field.Number;
						lineKey = this.ShapeForm.Id.Key;
					}
					referencedElement = this.ShapeMark.KnittingElement;
					this.floatingForm.Messages.Add(new InvalidRegionizedElementMessage(formNumber, lineKey, this.ShapeMark.Key.Key, referencedElement.ToString()));
					return;
				}
			}
			RasterBuffer raster = this.floatingForm.Raster;
			Position<int> position = this.LinePosition;
			// The anchor itself must lie inside the raster; otherwise a row or column message is
			// added and nothing is written, even if part of the element would fit.
			if (position.Y < 0 || position.Y >= raster.RowCount)
			{
				this.floatingForm.Messages.Add(new RowOutOfRangeMessage(this.shapeMark.Key.Key, position.Y));
				return;
			}
			if (position.X < 0 || position.X >= raster.NeedleCount)
			{
				this.floatingForm.Messages.Add(new ColumnOutOfRangeMessage(this.shapeMark.Key.Key, position.X));
				return;
			}
			int priority = this.Priority;
			bool alignLeft = this.KnittingElementAlignment == Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left;
			// Total width in columns, for example 3 needles times 2 elements gives 6.
			int width = regionizedData.StateData.NrOfNeedles * this.NumberOfKnittingElements;
			// An element with no rows is treated as invalid data.
			if (regionizedData.StateData.NrOfRows < 1)
			{
				formNumber = 0;
				lineKey = 0;
				if (this.shapeForm != null)
				{
					formNumber = this.ShapeForm.Field.Number;
					lineKey = this.ShapeForm.Id.Key;
				}
				referencedElement = this.ShapeMark.KnittingElement;
				this.floatingForm.Messages.Add(new InvalidRegionizedElementMessage(formNumber, lineKey, this.ShapeMark.Key.Key, referencedElement.ToString()));
				return;
			}
			IRowData[] rows = regionizedData.StateData.Rows.ToArray<IRowData>();
			int startX = position.X;
			// Left alignment makes the anchor the rightmost column: anchor X 10 and width 6 give
			// columns 5 through 10.
			if (alignLeft)
			{
				startX = startX - (width - 1);
			}
			DEBUG_COORDINATES.WriteLine(string.Concat(new object[] { StringTable.Get(71020), this.LinePosition, StringTable.Get(11733), this.ShapeMark.GetType().Name }));
			ushort rowIndex = 0;
			// Element column index; it cycles through the element's needles and wraps to 0, so
			// with 3 needles the columns of a row run 0,1,2,0,1,2. Because the width is a multiple
			// of the needle count it is back at 0 when a row ends.
			ushort column = 0;
			SymbolId[] symbols = null;
			Key16[] colorsFront = null;
			Key16[] colorsRear = null;
			// The row index advances for every element row, including rows outside the form, so
			// the rows that are written keep their matching element rows.
			for (int y = position.Y; y < position.Y + rows.Length; y++)
			{
				if (y >= 0 && y < this.floatingForm.TotalRows)
				{
					NeedleActionId[] actionsFront = raster.GetActionFrontRow(y);
					NeedleActionId[] actionsRear = raster.GetActionRearRow(y);
					SymbolId[] symbolRow = raster.GetSymbolRow(y);
					FKey16[] elementKeys = raster.GetElementKeyRow(y);
					ushort[] offsetsX = raster.GetElementOffsetXRow(y);
					ushort[] offsetsY = raster.GetElementOffsetYRow(y);
					int[] symbolPriorities = raster.GetSymbolPriorityRow(y);
					Key16[] colorFrontRow = raster.GetColorFrontRow(y);
					Key16[] colorRearRow = raster.GetColorRearRow(y);
					int[] colorPriorities = raster.GetColorPriorityRow(y);
					if (rowIndex < rows.Length)
					{
						ISimpleRowData rowData = rows[rowIndex];
						// The row's symbols and front and rear colors are copied into arrays that
						// are indexed by element column.
						symbols = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).CopyToArray();
						colorsFront = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).CopyToArray();
						colorsRear = rowData.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).CopyToArray();
						// Columns outside the row are skipped but still consume element columns,
						// as rows outside the grid do.
						for (int x = startX; x < startX + width; x++)
						{
							if (x < 0 || x >= symbolPriorities.Length)
							{
								column++;
								if (column >= regionizedData.StateData.NrOfNeedles)
								{
									column = 0;
								}
								continue;
							}
							// Symbol cells get the element's symbol, a front stitch and no rear
							// action, plus the element key and the element column and row offsets
							// for each cell.
							if (symbolPriorities[x] <= priority)
							{
								symbolRow[x] = symbols[column];
								actionsFront[x] = NeedleActionId.FrontStitch;
								actionsRear[x] = NeedleActionId.None;
								symbolPriorities[x] = priority;
								FKey16 elementKey = regionizedData.MetaData.Key;
								elementKeys[x] = elementKey;
								offsetsX[x] = column;
								offsetsY[x] = rowIndex;
								ITableItemRefShapeLine shapeLine = this.ShapeLine;
								Key16 lineId;
								if (shapeLine == null)
								{
									lineId = default(Key16);
								}
								else
								{
									lineId = shapeLine.Key;
								}
								this.floatingForm.InfoCenter.SetFormSymbol(y, x, lineId, FloatingFormInfoItemSectionKind.Mark, this.ShapeMark.Key);
							}
							// Colors are copied when either the front or rear key is nonzero,
							// checked against the separate color priority, independent of whether
							// the symbol was written.
							if (colorsFront[column].Key != 0 || colorsRear[column].Key != 0)
							{
								if (colorPriorities[x] <= priority)
								{
									colorFrontRow[x] = colorsFront[column];
									colorRearRow[x] = colorsRear[column];
									colorPriorities[x] = priority;
									ITableItemRefShapeLine colorShapeLine = this.ShapeLine;
									Key16 colorLineId;
									if (colorShapeLine == null)
									{
										colorLineId = default(Key16);
									}
									else
									{
										colorLineId = colorShapeLine.Key;
									}
									this.floatingForm.InfoCenter.SetColor(y, x, colorLineId, FloatingFormInfoItemSectionKind.Mark, this.ShapeMark.Key);
								}
							}
							column++;
							if (column >= regionizedData.StateData.NrOfNeedles)
							{
								column = 0;
							}
						}
					}
				}
				rowIndex++;
			}
		}

		/// <summary>
		/// Applies a needle action's front and rear actions to NumberOfKnittingElements cells of
		/// the anchor row; the action is looked up by the element's string form.
		/// </summary>
		private void RasterizeNeedleAction(UnionKeyOrId element)
		{
			NeedleActionEntry needleAction = this.floatingForm.ElementCatalog.GetNeedleAction(element.ToString());
			RasterBuffer raster = this.floatingForm.Raster;
			Position<int> position = this.LinePosition;
			// As for regionized elements, an anchor outside the raster is reported and nothing is
			// written.
			if (position.Y < 0 || position.Y >= raster.RowCount)
			{
				this.floatingForm.Messages.Add(new RowOutOfRangeMessage(this.shapeMark.Key.Key, position.Y));
				return;
			}
			if (position.X < 0 || position.X >= raster.NeedleCount)
			{
				this.floatingForm.Messages.Add(new ColumnOutOfRangeMessage(this.shapeMark.Key.Key, position.X));
				return;
			}
			int priority = this.Priority;
			bool alignLeft = this.KnittingElementAlignment == Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left;
			int count = this.NumberOfKnittingElements;
			int startX = position.X;
			if (alignLeft)
			{
				// Left alignment puts the cells left of the anchor, excluding it: anchor X 10 and
				// count 3 give columns 7 through 9; otherwise columns 10 through 12.
				startX = startX - count;
			}
			NeedleActionId[] actionsFront = raster.GetActionFrontRow(position.Y);
			NeedleActionId[] actionsRear = raster.GetActionRearRow(position.Y);
			SymbolId[] symbols = raster.GetSymbolRow(position.Y);
			FKey16[] elementKeys = raster.GetElementKeyRow(position.Y);
			ushort[] offsetsX = raster.GetElementOffsetXRow(position.Y);
			ushort[] offsetsY = raster.GetElementOffsetYRow(position.Y);
			int[] priorities = raster.GetSymbolPriorityRow(position.Y);
			// Cells outside the row are skipped without shifting the others.
			for (int x = startX; x < startX + count; x++)
			{
				if (x < 0 || x >= priorities.Length)
				{
					continue;
				}
				if (priorities[x] <= priority)
				{
					// A written cell loses its symbol, element key and offsets; its colors and
					// stitch lengths are left as they were.
					symbols[x] = SymbolId.None;
					actionsFront[x] = needleAction.FrontAction;
					actionsRear[x] = needleAction.RearAction;
					priorities[x] = priority;
					ITableItemRefShapeLine shapeLine = this.ShapeLine;
					Key16 lineId;
					if (shapeLine == null)
					{
						lineId = default(Key16);
					}
					else
					{
						lineId = shapeLine.Key;
					}
					this.floatingForm.InfoCenter.SetFormSymbol(position.Y, x, lineId, FloatingFormInfoItemSectionKind.Mark, this.ShapeMark.Key);
					elementKeys[x] = default(FKey16);
					offsetsX[x] = 0;
					offsetsY[x] = 0;
				}
			}
		}

		/// <summary>
		/// Stamps a pattern element around the anchor, clipped to the form's width and rows,
		/// copying symbols, actions, element keys and offsets, colors, stitch lengths and
		/// optionally the element key into the O format row.
		/// </summary>
		private void RasterizePatternElement()
		{
			SymbolId[] symbols = null;
			NeedleActionId[] actionsFront = null;
			NeedleActionId[] actionsRear = null;
			FKey16[] keKeys = null;
			ushort[] keOffsetsX = null;
			ushort[] keOffsetsY = null;
			Key16[] colorsFront = null;
			Key16[] colorsRear = null;
			Key16[] stitchLengthsFront = null;
			Key16[] stitchLengthsRear = null;
			NeedleTransparency[] transparencies = null;
			PatternElementEntry entry = this.floatingForm.ElementCatalog.GetPatternElement(this.ShapeMark.PatternElement);
			// A pattern element missing from the catalog is skipped without a message.
			if (entry == null)
			{
				return;
			}
			IPatternElementData value = entry.PatternElement;
			Int32 width = value.StateData.NrOfNeedles;
			Int32 height = value.StateData.NrOfRows;
			// When set, each color write also records the element's key in the raster's O format
			// row.
			Boolean flag = this.shapeMark.PermitOFlag;
			RasterBuffer raster = this.floatingForm.Raster;
			Position<int> linePosition = this.LinePosition;
			int priority = this.Priority;
			Int32 x = linePosition.X;
			Int32 y = linePosition.Y;
			Int32 elementOffset = 0;
			// Moves the top-left corner so the chosen anchor point of the element lands on the
			// mark; the first element row goes to raster row y and later rows to increasing rows.
			switch (this.shapeMark.PatternElementAlignment)
			{
				case ShapeSideAnchor.CenterBottom:
				{
					// Center alignment with width 6 subtracts 2, so columns run from anchor minus
					// 2 to anchor plus 3.
					x = x - (width / 2 - 1);
					break;
				}
				case ShapeSideAnchor.CenterCenter:
				{
					x = x - (width / 2 - 1);
					// Vertical centering, for height 5: y minus 2 plus 1, so the first row is one
					// above the anchor row in index terms.
					y = y - height / 2;
					y = y + 1;
					break;
				}
				case ShapeSideAnchor.CenterTop:
				{
					x = x - (width / 2 - 1);
					// Top alignment, height 5: y minus 5 plus 1, so the last element row lands on
					// the anchor row.
					y = y - height;
					y = y + 1;
					break;
				}
				case ShapeSideAnchor.LeftCenter:
				{
					y = y - height / 2;
					y = y + 1;
					break;
				}
				case ShapeSideAnchor.LeftTop:
				{
					y = y - height;
					y = y + 1;
					break;
				}
				case ShapeSideAnchor.LeftBottom:
				{
					break;
				}
				case ShapeSideAnchor.RightBottom:
				{
					// Right alignment places the element wholly left of the anchor: anchor 10 and
					// width 6 give columns 4 through 9.
					x = x - width;
					break;
				}
				case ShapeSideAnchor.RightCenter:
				{
					x = x - width;
					y = y - height / 2;
					y = y + 1;
					break;
				}
				case ShapeSideAnchor.RightTop:
				{
					x = x - width;
					y = y - height;
					y = y + 1;
					break;
				}
				default:
				{
					throw new RasterizeApplicationException(StringTable.Get(71053));
				}
			}
			// Left clipping: x -2 with width 6 gives element offset 2, width 4, x 0, so element
			// column 2 lands in raster column 0.
			if (x < 0)
			{
				elementOffset = elementOffset + Math.Abs(x);
				width = width - Math.Abs(x);
				x = 0;
			}
			Int32 endX = x + width;
			// Right clipping to the form width: x 8, width 6, form width 10 give endX 14, trimmed
			// to width 2 and endX 10.
			if (endX >= this.floatingForm.Width)
			{
				width = width - (endX - this.floatingForm.Width);
				endX = x + width;
			}
			// Rows outside the form's rows are skipped, but the raster row index still advances
			// for each element row.
			Int32 rowIndex = y;
			IEnumerator<IRowData> enumerator = value.StateData.Rows.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					IRowData rowDatum = enumerator.Current;
					if (rowIndex >= 0 && rowIndex < this.floatingForm.TotalRows)
					{
						NeedleActionId[] actAFormat = raster.GetActionFrontRow(rowIndex);
						NeedleActionId[] actBFormat = raster.GetActionRearRow(rowIndex);
						SymbolId[] actNoFormat = raster.GetSymbolRow(rowIndex);
						FKey16[] elementIdFormat = raster.GetElementKeyRow(rowIndex);
						UInt16[] elementOffsetXFormat = raster.GetElementOffsetXRow(rowIndex);
						UInt16[] elementOffsetYFormat = raster.GetElementOffsetYRow(rowIndex);
						Int32[] sourceFormat = raster.GetSymbolPriorityRow(rowIndex);
						Key16[] colorFrontFormat = raster.GetColorFrontRow(rowIndex);
						Key16[] colorRearFormat = raster.GetColorRearRow(rowIndex);
						Int32[] colorSourceFormat = raster.GetColorPriorityRow(rowIndex);
						Key16[] stitchLengthFrontFormat = raster.GetStitchLengthFrontRow(rowIndex);
						Int32[] stitchLengthFrontSource = raster.GetStitchLengthFrontPriorityRow(rowIndex);
						Key16[] stitchLengthRearFormat = raster.GetStitchLengthRearRow(rowIndex);
						Int32[] stitchLengthRearSource = raster.GetStitchLengthRearPriorityRow(rowIndex);
						FKey16[] oFormat = (flag ? raster.GetOFormatRow(rowIndex) : null);
						ISimpleRowData simpleRow = rowDatum;
						// The row's needle data is copied into arrays that are indexed by element
						// column, offset by the left clipping.
						symbols = simpleRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).CopyToArray();
						actionsFront = simpleRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).CopyToArray();
						actionsRear = simpleRow.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).CopyToArray();
						keKeys = simpleRow.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).CopyToArray();
						keOffsetsX = simpleRow.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).CopyToArray();
						keOffsetsY = simpleRow.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).CopyToArray();
						colorsFront = simpleRow.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).CopyToArray();
						colorsRear = simpleRow.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).CopyToArray();
						stitchLengthsFront = simpleRow.GetOrDefault<INeedleDataStitchLengthIndexFront>(NeedleDataKind.StitchLengthIndexesFront).CopyToArray();
						stitchLengthsRear = simpleRow.GetOrDefault<INeedleDataStitchLengthIndexRear>(NeedleDataKind.StitchLengthIndexesRear).CopyToArray();
						transparencies = simpleRow.GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency).CopyToArray();
						Int32 column = x;
						Int32 elementColumn = elementOffset;
						// Raster column and element column advance together across the clipped
						// span.
						while (column < endX)
						{
							// Only needles whose transparency is Off write anything.
							if (transparencies[elementColumn] == NeedleTransparency.Off)
							{
								// A DontCare front action leaves that cell's symbol, actions,
								// element key and offsets untouched.
								if (sourceFormat[column] <= priority && actionsFront[elementColumn] != NeedleActionId.DontCare)
								{
									actNoFormat[column] = symbols[elementColumn];
									actAFormat[column] = actionsFront[elementColumn];
									actBFormat[column] = actionsRear[elementColumn];
									sourceFormat[column] = priority;
									elementIdFormat[column] = keKeys[elementColumn];
									elementOffsetXFormat[column] = keOffsetsX[elementColumn];
									elementOffsetYFormat[column] = keOffsetsY[elementColumn];
									ITableItemRefShapeLine shapeLine = this.ShapeLine;
									Key16 lineId;
									if (shapeLine == null)
									{
										lineId = default(Key16);
									}
									else
									{
										lineId = shapeLine.Key;
									}
									this.floatingForm.InfoCenter.SetFormSymbol(rowIndex, column, lineId, FloatingFormInfoItemSectionKind.Mark, this.ShapeMark.Key);
								}
								// Color needs a nonzero front color key and its own priority; the
								// rear color is copied along with it.
								if (colorSourceFormat[column] <= priority && colorsFront[elementColumn].Key != 0)
								{
									colorFrontFormat[column] = colorsFront[elementColumn];
									colorRearFormat[column] = colorsRear[elementColumn];
									colorSourceFormat[column] = priority;
									if (flag)
									{
										Key16 elementKey = value.MetaData.Key;
										oFormat[column] = elementKey.ConvertToFKey16();
									}
									ITableItemRefShapeLine colorShapeLine = this.ShapeLine;
									Key16 colorLineId;
									if (colorShapeLine == null)
									{
										colorLineId = default(Key16);
									}
									else
									{
										colorLineId = colorShapeLine.Key;
									}
									this.floatingForm.InfoCenter.SetColor(rowIndex, column, colorLineId, FloatingFormInfoItemSectionKind.Mark, this.ShapeMark.Key);
								}
								// Front and rear stitch lengths each have their own priority array
								// and are written only when their key is nonzero; InfoCenter is
								// not notified for them.
								if (stitchLengthFrontSource[column] <= priority && stitchLengthsFront[elementColumn].Key != 0)
								{
									stitchLengthFrontFormat[column] = stitchLengthsFront[elementColumn];
									stitchLengthFrontSource[column] = priority;
								}
								if (stitchLengthRearSource[column] <= priority && stitchLengthsRear[elementColumn].Key != 0)
								{
									stitchLengthRearFormat[column] = stitchLengthsRear[elementColumn];
									stitchLengthRearSource[column] = priority;
								}
							}
							column = column + 1;
							elementColumn = elementColumn + 1;
						}
					}
					rowIndex = rowIndex + 1;
				}
			}
			finally
			{
				// Disposes the row enumerator even when a write throws, as a foreach loop would.
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}
	}
}
