/*
 * Turns one shape element's lines into left and right side groups, then writes resolved knitting
 * elements into the raster. Build loads the element's line items, makes a line object for each,
 * sorts them into the side groups amu and amv, aligns and nudges those groups, raises feature
 * flags on the shared ams object, updates the grid and only then hands out attachment lines.
 * ResolveKnittingElements reads line keys from the grid amy and writes element keys into raster
 * rows. The geometry members only act on side groups that Build created, so Build has to run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Native;

namespace A
{
	sealed partial class RasterizeShapeElement : IRasterizeShapeElement
	{
		/// <summary>
		/// Visits every grid cell from row amw to amx and from column amj.X to the clamped last
		/// column, and writes a resolved element key or FKey16.Invalid into that cell of the raster
		/// row.
		/// </summary>
		internal void ResolveKnittingElements()
		{
			if (!ams.ResolveKnittingElements)
				return;
			if (amt.ShapeElementType == ShapeElementType.Contour)
				return;

			KVV layer = ams.Raster;
			int firstColumn = amj.X;
			// Clamps to the raster width, for example a width of 100 with amk.X at 120 gives a
			// last column of 99.
			int lastColumn = Math.Min(ams.Width - 1, amk.X);
			for (int row = amw; row <= amx; row++)
			{
				FKey16[] rowElements = null;
				for (ushort column = (ushort)firstColumn; column <= lastColumn; column++)
				{
					// A zero top key carries no line, so the cell keeps its raster value.
					if (amy[row, column].topKey == 0)
						continue;

					ushort lineKey = amy[row, column].topKey;
					FVV line = FindLine(lineKey);
					if (line == null)
					{
						ams.Messages.Add(new ShapeLineNotFoundMessage(lineKey, Key));
						continue;
					}

					ITableItemRefShapeLine lineItem = line.LineItem;
					ITableItemRefShapeLine mainLineItem = ams.Parent.LineTable.GetMainLine(lineItem);
					if (mainLineItem == null)
					{
						Key16 id = CTZ.J(lineItem.Key, PTZ.J(lineItem.Key), 0);
						ams.Messages.Add(new ShapeLineNotFoundMessage(id.Key, Key));
						continue;
					}

					IDefaultShapeLineValues defaults = ShapeElement.DefaultShapeLineValues;
					// Knitted lines pass; an Undefined line passes only when its main line is
					// Knitted, and every other line type is skipped.
					if (lineItem.ShapeMainLineType != ShapeMainLineType.Knitted)
					{
						if (lineItem.ShapeMainLineType != ShapeMainLineType.Undefined)
							continue;
						if (mainLineItem.ShapeMainLineType != ShapeMainLineType.Knitted)
							continue;
					}

					ITableItemRefShapeLine source;
					// The element comes from the line itself, then from its main line, then from
					// the shape defaults; a null source means the defaults are used.
					if (lineItem.KnittingElement.HasValue && !lineItem.KnittingElement.Value.IsEmpty)
						source = lineItem;
					else if (mainLineItem.KnittingElement.HasValue && !mainLineItem.KnittingElement.Value.IsEmpty)
						source = mainLineItem;
					else if (defaults.KnittingElement.IsEmpty)
						continue;
					else
						source = null;

					// The raster row is fetched only once a cell in it needs a value, and the same
					// array is reused for the rest of the row.
					if (rowElements == null)
						rowElements = layer.actr(row);

					UnionKeyOrId? sourceElement = source == null ? null : source.KnittingElement;
					UnionKeyOrId element = sourceElement.HasValue ? sourceElement.Value : defaults.KnittingElement;
					if (element.IsEmpty)
						continue;

					if (ams.ElementCatalog.ContainsRegionizedElement(element))
					{
						RegionizedElementEntry definition = ams.ElementCatalog.GetRegionizedElement(element);
						if (definition != null)
						{
							if (definition.ElementData.GeneratorType != GeneratorType.Regionized)
							{
								// A catalog entry whose generator is not Regionized marks the cell
								// invalid; the message carries key 0 when the defaults supplied
								// the element.
								ams.Messages.Add(new InvalidKnittingElementMessage((ushort)(source == null ? 0 : source.Key.Key), element));
								rowElements[column] = FKey16.Invalid;
							}
							else
							{
								FVV mainLine = FindLine(lineItem.Key);
								// The regionized data depends on the 1x1 technic setting and on
								// which half the line lies in, and a null result also marks the
								// cell invalid.
								IRegionizedKnittingElementData data = definition.GetRegionizedData(element, ams.Is1x1Technic, mainLine.IsRightHalf);
								if (data == null)
								{
									ams.Messages.Add(new InvalidKnittingElementMessage((ushort)(source == null ? 0 : source.Key.Key), element));
									rowElements[column] = FKey16.Invalid;
								}
								else
								{
									rowElements[column] = definition.ElementData.Key;
									amr.Add(definition.ElementData.Key);
								}
							}
						}
					}
					else
					{
						// An unknown element writes nothing into the cell, so the raster row keeps
						// its previous value there.
						ams.Messages.Add(new UnknownKnittingElementMessage(0, (ushort)(source == null ? 0 : source.Key.Key), 0, element.ToString()));
					}

					// An element given by id is replaced by the key now in the cell, which can be
					// Invalid, on the line item or on the shape defaults.
					if (ams.StoreResolvedKnittingElements && element.IsId)
					{
						if (source != null)
							source.KnittingElement = new UnionKeyOrId(rowElements[column]);
						else
							defaults.KnittingElement = new UnionKeyOrId(rowElements[column]);
					}
				}
			}
		}

		/// <summary>
		/// True only when the left group exists and holds at least one line; HasRightSide applies
		/// the same rule to amv.
		/// </summary>
		public bool HasLeftSide
		{
			get
			{
				if (amu != null)
					return amu.Count > 0;
				return false;
			}
		}

		public bool HasRightSide
		{
			get
			{
				if (amv != null)
					return amv.Count > 0;
				return false;
			}
		}

		public bool IsSymmetric
		{
			get { return amt.ShapeElementType == ShapeElementType.Symmetric; }
		}

		public ushort Key
		{
			get { return amt.Key.Key; }
		}

		public IShapeElement ShapeElement
		{
			get { return amt; }
		}

		public ShapeMirrorType MirrorType
		{
			get { return amt.MirrorType; }
		}

		/// <summary>
		/// Takes the left group's origin when it has lines, otherwise the right group's, and the
		/// default position when neither group exists.
		/// </summary>
		public Position<int> Origin
		{
			get
			{
				if (HasLeftSide)
				{
					if (amu == null)
						return default(Position<int>);
					return amu.Origin;
				}
				if (amv == null)
					return default(Position<int>);
				return amv.Origin;
			}
		}

		public void Build(ITableRefShapeLine lineTable)
		{
			// A key missing from the table can give a null item, and such items are skipped below.
			ITableItemRefShapeLine[] lineItems = amt.ShapeLineKeys.Select(key => lineTable[key]).ToArray();
			ITableItemRefShapeLine mainLineItem = null;
			Key16 mainKey = Key16.Empty;
			List<Tuple<Key16, LineAttachment[]>> attachments = new List<Tuple<Key16, LineAttachment[]>>();

			foreach (ITableItemRefShapeLine lineItem in lineItems)
			{
				if (lineItem == null)
					continue;

				// A SubIndex of 0 marks a main line, and its key is bound to every later line
				// until the next main line, so the order of ShapeLineKeys matters.
				if (lineItem.SubIndex == 0)
				{
					mainKey = lineItem.Key;
					mainLineItem = lineItem;
				}
				// Lines with no size (no width and no height in cm) are dropped unless they are
				// attachment lines, which only pass on their attachments.
				if (lineItem.LineSizeXInCm == 0d && lineItem.LineSizeYInCm == 0d && !lineItem.IsAttachmentLine)
					continue;

				FVV line = new FVV(ams, this, lineItem, mainKey);
				if (lineItem.References.Any())
					line.ResolveReferences();

				if (ams.Mode != RasterizeMode.Preview)
				{
					// If the default element is empty, switched off or not in the catalog,
					// continue drops this line before it reaches any side group.
					if (lineItem.FillWithDefaultElement)
					{
						UnionKeyOrId defaultElement = new UnionKeyOrId(ams.Settings.DefaultKnittingElement);
						if (defaultElement.IsEmpty)
							continue;
						if (!ams.Settings.UseDefaultKnittingElement)
							continue;
						if (!ams.ElementCatalog.ContainsRegionizedElement(defaultElement))
							continue;
						ams.TargetHeight += lineItem.LineSizeYInStitches;
					}
				}
				// Sub lines of a main line that fills with the default element also add their
				// stitch height to the target height.
				if (lineItem.SubIndex != 0 && mainLineItem != null)
				{
					if (mainLineItem.FillWithDefaultElement)
						ams.TargetHeight += lineItem.LineSizeYInStitches;
				}

				// Attachment lines are only collected here with their main key, because the lines
				// they join to are placed further down.
				if (lineItem.IsAttachmentLine)
				{
					if (line.HasAttachments)
						attachments.Add(Tuple.Create(mainKey, line.Attachments.Cast<LineAttachment>().ToArray()));
				}
				else
				{
					// Outside Outline mode, a line with zero stitch size joins no side and only
					// passes on its attachments.
					if (lineItem.LineSizeXInStitches == 0 && lineItem.LineSizeYInStitches == 0 && ams.Mode != RasterizeMode.Outline)
					{
						if (!line.HasAttachments)
							continue;
						attachments.Add(Tuple.Create(mainKey, line.Attachments.Cast<LineAttachment>().ToArray()));
						continue;
					}

					// A line whose location is neither half is built but is added to no side.
					if (lineItem.LineLocationForMainLine == LineLocation.LeftHalf)
					{
						if (amu == null)
							amu = new MVV(this);
						amu.Add(line);
					}
					else if (lineItem.LineLocationForMainLine == LineLocation.RightHalf)
					{
						if (amv == null)
						{
							MVV rightSide = new MVV(this);
							// The right group starts one column right of the left group, at X = 1.
							rightSide.Origin = new Position<int>(1, 0);
							amv = rightSide;
						}
						amv.Add(line);
					}
				}
			}

			if (HasLeftSide)
			{
				amu.Sort();
				amu.UpdateBounds();
			}
			if (HasRightSide)
			{
				amv.Sort();
				amv.UpdateBounds();
			}
			// Bounds are computed before the sides are aligned, and direction is detected after
			// alignment.
			AlignSides();
			if (HasLeftSide)
				amu.DetectDirection();
			if (HasRightSide)
				amv.DetectDirection();

			// In Default mode with both sides present, an increasing left side whose first edge
			// line has a positive offset moves one column right, for example from X 0 to 1.
			if (ams.Mode == RasterizeMode.Default && amu != null && amv != null)
			{
				FVV firstLeft = amu.Lines.FirstOrDefault(IsLeftEdgeLine);
				if (firstLeft != null && firstLeft.Offset > 0 && amu.Direction == VDV.Increasing)
				{
					amu.Origin = new Position<int>(amu.Origin.X + 1, amu.Origin.Y);
					amu.UpdateBounds();
				}

				FVV firstRight = amv.Lines.FirstOrDefault(IsRightEdgeLine);
				if (firstRight != null && firstRight.Offset < 0 && amv.Direction == VDV.Decreasing)
				{
					amv.Origin = new Position<int>(amv.Origin.X - 1, amv.Origin.Y);
					amv.UpdateBounds();
				}

				// A decreasing right side whose last line is shorter than one row moves one column
				// left, and also one row up when that line's offset is not negative.
				FVV lastRight = amv.GetLastLine();
				if (lastRight.Height < 1 && amv.Direction == VDV.Decreasing)
				{
					if (lastRight.Offset < 0)
					{
						amv.Origin = new Position<int>(amv.Origin.X - 1, amv.Origin.Y);
						amv.UpdateBounds();
					}
					else
					{
						amv.Origin = new Position<int>(amv.Origin.X - 1, amv.Origin.Y - 1);
						amv.UpdateBounds();
					}
				}
			}

			// With no side groups, this returns and skips UpdateGrid and the attachments; in
			// Preview mode, the flags are not set.
			if (ams.Mode != RasterizeMode.Preview)
			{
				IEnumerable<FVV> lines;
				if (amu != null && amv != null)
					lines = amu.Lines.Concat(amv.Lines);
				else if (amu != null)
					lines = amu.Lines;
				else if (amv != null)
					lines = amv.Lines;
				else
					return;

				foreach (FVV line in lines)
				{
					switch (line.LineItem.ShapeMainLineType)
					{
						case ShapeMainLineType.Binding:
							ams.HasBinding = true;
							break;
						case ShapeMainLineType.Pocket:
							ams.HasPocket = true;
							break;
						case ShapeMainLineType.CutLine:
						case ShapeMainLineType.Slit:
						case ShapeMainLineType.Seam:
							ams.HasCutLines = true;
							break;
						case ShapeMainLineType.BindingCut:
							ams.HasCutLines = true;
							ams.HasBinding = true;
							break;
						case ShapeMainLineType.Buttonhole:
							ams.HasButtonholes = true;
							break;
					}
					if (line.LineItem.Overlays.Any())
						ams.HasOverlays = true;
					if (line.LineItem.IsIntarsia)
						ams.HasIntarsia = true;
				}
			}

			// The grid is updated before attachments are joined to lines.
			UpdateGrid(true);

			foreach (Tuple<Key16, LineAttachment[]> entry in attachments)
			{
				Key16 attachmentMainKey = entry.Item1;
				foreach (LineAttachment attachment in entry.Item2)
				{
					// Start attachments join the first line with the matching main key and End
					// attachments join the last one; the left group is searched before the right,
					// and an attachment with no match is dropped.
					if (attachment.Definition.Anchor == AttachmentAnchor.Start)
					{
						FVV target = null;
						if (amu != null)
							target = amu.Lines.FirstOrDefault(line => line.WH.Equals(attachmentMainKey));
						if (target == null && amv != null)
							target = amv.Lines.FirstOrDefault(line => line.WH.Equals(attachmentMainKey));
						if (target != null)
						{
							target.AddAttachment(attachment);
							attachment.Line = target;
						}
					}
					if (attachment.Definition.Anchor == AttachmentAnchor.End)
					{
						FVV target = null;
						if (amu != null)
							target = amu.Lines.LastOrDefault(line => line.WH.Equals(attachmentMainKey));
						if (target == null && amv != null)
							target = amv.Lines.LastOrDefault(line => line.WH.Equals(attachmentMainKey));
						if (target != null)
						{
							target.AddAttachment(attachment);
							attachment.Line = target;
						}
					}
				}
			}
		}

		/// <summary>
		/// A symmetric shape shifts its right side by one single-shape width, for example 40
		/// columns. An asymmetric shape whose origin is at X 0 shifts only its right side when both
		/// sides exist. Otherwise both sides shift when the origin X is positive.
		/// </summary>
		public void ArrangeSides()
		{
			if (IsSymmetric)
			{
				if (HasRightSide)
				{
					Move(Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Right, new Position<int>(ams.SingleShape.Width, 0));
					return;
				}
			}
			else
			{
				if (HasRightSide && HasLeftSide)
				{
					Position<int> origin = Origin;
					if (origin.X == 0)
					{
						Move(Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Right, new Position<int>(ams.SingleShape.Width, 0));
						return;
					}
				}
				Position<int> position = Origin;
				if (position.X > 0)
				{
					Move(Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left, new Position<int>(ams.SingleShape.Width, 0));
					Move(Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Right, new Position<int>(ams.SingleShape.Width, 0));
				}
			}
		}

		/// <summary>
		/// The width is twice the distance from the first left line's start to the box's right
		/// edge, for example a start at X 3 and MaxX 23 give a width of 40.
		/// </summary>
		public Dimension<int> Size
		{
			get
			{
				ShapeBoundingBox box = GetBoundingBox();
				Position<int> start = amu.Lines.First().StartPoint;
				int width = (box.MaxX - start.X) * 2;
				return new Dimension<int>(width, box.MaxY - amu.Lines.First().StartPoint.Y);
			}
		}

		/// <summary>
		/// Besides the combined box, this stores a direction in amn: the left side's direction when
		/// that group exists, otherwise the right side's, but only while amn is still None.
		/// </summary>
		public ShapeBoundingBox GetBoundingBox()
		{
			ShapeBoundingBox box = new ShapeBoundingBox();
			if (amu != null)
			{
				amn = amu.Direction;
				box.Include(amu.GetBoundingBox());
			}
			if (amv != null)
			{
				if (amn == VDV.None)
					amn = amv.Direction;
				box.Include(amv.GetBoundingBox());
			}
			return box;
		}

		/// <summary>
		/// A zero offset leaves both sides alone, and an offset only reaches sides that hold lines.
		/// </summary>
		public void Move(Position<int> offset)
		{
			if (offset.X != 0 || offset.Y != 0)
			{
				if (HasLeftSide)
					amu.Move(offset);
				if (HasRightSide)
					amv.Move(offset);
			}
		}

		/// <summary>
		/// A zero delta is ignored, and a delta reaches only sides that hold lines.
		/// </summary>
		public void Stretch(Dimension<int> delta)
		{
			if (delta.Width != 0 || delta.Height != 0)
			{
				if (HasLeftSide)
					amu.Stretch(delta);
				if (HasRightSide)
					amv.Stretch(delta);
			}
		}

		/// <summary>
		/// Moves only the named side, and only when that side holds lines.
		/// </summary>
		public void Move(Lanvemex.Components.Data.PatternData.Shape.ShapeSide side, Position<int> offset)
		{
			if (offset.X != 0 || offset.Y != 0)
			{
				if (side == Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left && HasLeftSide)
				{
					amu.Move(offset);
					return;
				}
				if (side == Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Right && HasRightSide)
					amv.Move(offset);
			}
		}
	}
}
