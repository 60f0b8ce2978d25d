/*
 * Builds rasterized shape elements for an owner, then moves, writes, renders and commits them
 * together with the owner's shape marks. The first constructor loads and sorts every shape element
 * of the owner and collects matching marks. The second wraps one given element and has no marks.
 * Both derive the left and right half flags from the built elements and then call Refresh. Later
 * calls act on the shared elements list, and PlaceMarks positions marks relative to a line of the
 * first reference element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Native;
using Lanvemex.ExtensionMethods;

namespace A
{
	internal sealed partial class RasterizeSingleShape
	{
		private readonly OVV owner;

		private readonly ITableRefShapeLine lineTable;

		/// <summary>
		/// Filled only by the first constructor, so MoveMarks, PlaceMarks and Write see no marks
		/// when the single-shape constructor was used.
		/// </summary>
		private readonly List<TDV> marks;

		/// <summary>
		/// Not readonly because LoadElements replaces the list with a sorted copy.
		/// </summary>
		private List<RasterizeShapeElement> elements;

		/// <summary>
		/// Seeded in the constructor, then possibly overwritten by AddElement while elements are
		/// added.
		/// </summary>
		private int startRow;

		private int heightOfStartTelrozo;

		private readonly bool hasLeftHalf;

		private readonly bool hasRightHalf;

		internal RasterizeSingleShape(OVV parent)
		{
			marks = new List<TDV>();
			owner = parent;
			CWE.J(owner, this);
			lineTable = CZR.J(AKZ.J(owner)).TableOfRef<ITableRefShapeLine>((TableKind)CUJ.J(64584));
			elements = new List<RasterizeShapeElement>();
			startRow = CUJ.J(64588);
			hasLeftHalf = CUJ.J(64592) != 0;
			hasRightHalf = CUJ.J(64596) != 0;
			// Must run before the flag checks below, which overwrite the seeded values with
			// whether any built element has that side.
			LoadElements();
			hasLeftHalf = elements.Any(e => e.HasLeftSide);
			hasRightHalf = elements.Any(e => e.HasRightSide);
			Refresh();
			ITableRefShapeMark markTable = CZR.J(AKZ.J(owner)).TableOfRef<ITableRefShapeMark>((TableKind)CUJ.J(64600));
			// Marks are read only when the table count exceeds the threshold, and then only items
			// whose OCE byte matches.
			if (HWE.J(markTable) > CUJ.J(64604))
			{
				foreach (ITableItemRefShapeMark item in markTable.Where(m => (byte)OCE.J(m) == CUJ.J(441500)))
				{
					marks.Add(new TDV(owner, item));
				}
			}
		}

		internal RasterizeSingleShape(OVV parent, IShapeElement shape)
		{
			marks = new List<TDV>();
			owner = parent;
			CWE.J(owner, this);
			lineTable = CZR.J(AKZ.J(owner)).TableOfRef<ITableRefShapeLine>((TableKind)CUJ.J(64608));
			elements = new List<RasterizeShapeElement>();
			startRow = CUJ.J(64612);
			hasLeftHalf = CUJ.J(64616) != 0;
			hasRightHalf = CUJ.J(64620) != 0;
			AddElement(shape);
			hasLeftHalf = elements.Any(e => e.HasLeftSide);
			hasRightHalf = elements.Any(e => e.HasRightSide);
			Refresh();
		}

		/// <summary>
		/// Does nothing when DWE.J(owner) is null or XGZ.J is false. Only when the key fails the
		/// JCT check does it store the pickup id first and then call PWE with the owner's key.
		/// </summary>
		internal void Commit(Guid? id)
		{
			if (DWE.J(owner) == null)
			{
				return;
			}
			if (XGZ.J(AKZ.J(owner)))
			{
				UnionKeyOrId key = VCT.J(ZKX.J(AKZ.J(owner)));
				if (!JCT.J(ref key))
				{
					WH(id);
					PWE.J(AWE.J(VWE.J(LHT.J(TFZ.J(owner)))), ZKX.J(AKZ.J(owner)));
				}
			}
		}

		/// <summary>
		/// Sets the picking up element after the press-off (the converter's PickupAfterPressOff,
		/// which Commit is given) on the target's state data; no id leaves it as it is.
		/// </summary>
		private void WH(Guid? id)
		{
			if (id.HasValue)
			{
				VWE.J(LHT.J(TFZ.J(owner))).PickingUpElementKeyOrId = new UnionKeyOrId(id.Value);
			}
		}

		/// <summary>
		/// Walks forward from the first row while each row's key matches the first row's key. If a
		/// row with a different key is found, it copies three needle-data kinds from an offset row
		/// onto every row up to that point. If the walk runs past the last row, nothing is copied.
		/// </summary>
		private void CopyNeedleData()
		{
			IPatternElementStateData state = LHT.J(TFZ.J(owner));
			int row = CUJ.J(64392);
			IRowData firstRow = ICT.J(state, row);
			row += CUJ.J(64396);
			INeedleDataKeKey firstKeys = firstRow.GetOrDefault<INeedleDataKeKey>((NeedleDataKind)(long)CUJ.J(64400));
			FKey16 firstKey = XST.J(firstKeys, CUJ.J(64404));
			IRowData current = ICT.J(state, row);
			// Ends either at the first key mismatch, or when ICT.J returns null after the last
			// row.
			while (current != null)
			{
				INeedleDataKeKey keys = current.GetOrDefault<INeedleDataKeKey>((NeedleDataKind)(long)CUJ.J(64412));
				FKey16 key = XST.J(keys, CUJ.J(64416));
				if (key.Key != firstKey.Key)
				{
					break;
				}
				row += CUJ.J(64408);
				current = ICT.J(state, row);
			}
			if (current != null)
			{
				for (int target = CUJ.J(64420); target <= row; target += CUJ.J(64460))
				{
					IRowData targetRow = ICT.J(state, target);
					IRowData sourceRow = ICT.J(state, target + CUJ.J(64424));
					YET.J(targetRow, (NeedleDataKind)(long)CUJ.J(64428), YYN.J(SUX.J(sourceRow, (NeedleDataKind)(long)CUJ.J(64432))));
					YET.J(targetRow, (NeedleDataKind)(long)CUJ.J(64436), YYN.J(SUX.J(sourceRow, (NeedleDataKind)(long)CUJ.J(64440))));
					YET.J(targetRow, (NeedleDataKind)CUJ.acqr(64444), YYN.J(SUX.J(sourceRow, (NeedleDataKind)CUJ.acqr(64452))));
				}
			}
		}

		/// <summary>
		/// Yields lazily in element order, so it reflects the list at enumeration time.
		/// </summary>
		public IEnumerable<FVV> GetLines()
		{
			foreach (RasterizeShapeElement element in elements)
			{
				foreach (FVV line in element.Lines)
				{
					yield return line;
				}
			}
		}

		public RasterizeShapeElement[] GetElements()
		{
			// A copy, so callers cannot add or remove elements.
			return elements.ToArray();
		}

		public int HeightOfStartTelrozo
		{
			get
			{
				return heightOfStartTelrozo;
			}
			set
			{
				heightOfStartTelrozo = value;
			}
		}

		/// <summary>
		/// Collects into one set the keys every element reports through WH. The first branch then
		/// handles attributes where XHN.J holds but the key is unused, and the second the reverse.
		/// An attribute in neither case is left unchanged.
		/// </summary>
		public void UpdateRangeAttributes()
		{
			HashSet<ushort> usedKeys = PHE.J();
			foreach (RasterizeShapeElement element in elements)
			{
				element.WH(usedKeys);
			}
			foreach (ITableItemRefRangeAttribute attribute in CZR.J(AKZ.J(owner)).TableOfRef<ITableRefRangeAttribute>((TableKind)CUJ.J(64468)))
			{
				if (XHN.J(attribute) && !YST.J(usedKeys, IAX.J(attribute).Key))
				{
					YEZ.J(attribute, CUJ.J(64472) != 0);
				}
				if (!XHN.J(attribute) && YST.J(usedKeys, IAX.J(attribute).Key))
				{
					YEZ.J(attribute, CUJ.J(64476) != 0);
				}
			}
		}

		internal bool HasLeftHalf => hasLeftHalf;

		internal bool HasRightHalf => hasRightHalf;

		internal int StartRow => startRow;

		/// <summary>The rasterizer's Y origin, its start row (RasterizeShapeElement.CutEdgeAndFill rebases an anchor's stored offset onto it).</summary>
		internal int OffsetY => startRow;

		/// <summary>
		/// Returns the first line, in element order, whose raw key equals the given one, or null if
		/// none does. Unlike FindLineInElements, it scans Lines directly rather than delegating to
		/// each element.
		/// </summary>
		internal FVV FindLine(Key16 key)
		{
			foreach (RasterizeShapeElement element in elements)
			{
				foreach (FVV line in element.Lines)
				{
					if (line.Key.Key == key.Key)
					{
						return line;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Lays the elements' lines out again from their moved origins (the form converter calls it
		/// after moving the shape, "so the conversion sees the final coordinates").
		/// </summary>
		internal void AH()
		{
			foreach (RasterizeShapeElement element in elements)
			{
				element.UpdateLines();
			}
		}

		internal void Refresh()
		{
			foreach (RasterizeShapeElement element in elements)
			{
				element.TH();
			}
		}

		/// <summary>
		/// Starts from LGZ.J(). When the element count exceeds the threshold, each box is merged in
		/// through SGZ. Otherwise each iteration replaces the box, so the last element's box is
		/// returned. An empty list returns the initial value.
		/// </summary>
		internal ShapeBoundingBox GetBoundingBox()
		{
			ShapeBoundingBox box = LGZ.J();
			foreach (RasterizeShapeElement element in elements)
			{
				if (elements.Count > CUJ.J(64480))
				{
					SGZ.J(box, element.GetBoundingBox());
				}
				else
				{
					box = element.GetBoundingBox();
				}
			}
			return box;
		}

		internal void Move(Position<int> offset)
		{
			// A zero offset skips the loop entirely.
			if (offset.X != 0 || offset.Y != 0)
			{
				foreach (RasterizeShapeElement element in elements)
				{
					element.Move(offset);
				}
			}
		}

		internal void Move(Lanvemex.Components.Data.PatternData.Shape.ShapeSide context, Position<int> offset)
		{
			if (offset.X != 0 || offset.Y != 0)
			{
				foreach (RasterizeShapeElement element in elements)
				{
					element.Move(context, offset);
				}
			}
		}

		/// <summary>
		/// Shifts each mark that passes the YHE check by the offset. For example, a mark at (10, 5)
		/// moved by (3, -2) ends at (13, 3).
		/// </summary>
		internal void MoveMarks(Position<int> offset)
		{
			foreach (TDV mark in marks)
			{
				if (!YHE.J(QKZ.J(mark)))
				{
					int x = JHE.J(mark).X + offset.X;
					DHE.J(mark, new Position<int>(x, JHE.J(mark).Y + offset.Y));
				}
			}
		}

		internal IEnumerable<TDV> Marks => marks.AsEnumerable();

		public ITableRefShapeLine LineTable => lineTable;

		/// <summary>
		/// Rounds each key in the four key arrays down to a multiple of its divisor when the key
		/// exceeds its threshold. For example, with a divisor of 4, key 13 becomes 13 - 13 % 4 =
		/// 12. The row loop stops short of rowCount by the subtracted amount.
		/// </summary>
		internal void RoundKeys()
		{
			int rowCount = GLZ.J(owner);
			int columnCount = BEZ.J(owner);
			KVV keys = PEZ.J(owner);
			for (int row = CUJ.J(64484); row < rowCount - CUJ.J(64532); row += CUJ.J(64528))
			{
				Key16[] first = keys.HH(row);
				Key16[] second = keys.CH(row);
				Key16[] third = keys.J(row);
				Key16[] fourth = keys.WH(row);
				for (int column = CUJ.J(64488); column < columnCount; column += CUJ.J(64524))
				{
					if (first[column].Key > CUJ.J(64492))
					{
						first[column] = new Key16((ushort)(first[column].Key - first[column].Key % CUJ.J(64496)));
					}
					if (second[column].Key > CUJ.J(64500))
					{
						second[column] = new Key16((ushort)(second[column].Key - second[column].Key % CUJ.J(64504)));
					}
					if (third[column].Key > CUJ.J(64508))
					{
						third[column] = new Key16((ushort)(third[column].Key - third[column].Key % CUJ.J(64512)));
					}
					if (fourth[column].Key > CUJ.J(64516))
					{
						fourth[column] = new Key16((ushort)(fourth[column].Key - fourth[column].Key % CUJ.J(64520)));
					}
				}
			}
		}

		/// <summary>
		/// Writes the elements first, then the marks in ascending MCE order.
		/// </summary>
		internal void Write()
		{
			foreach (RasterizeShapeElement element in elements)
			{
				element.NH();
			}
			foreach (TDV mark in marks.OrderBy(m => MCE.J(QKZ.J(m))))
			{
				mark.J();
			}
		}

		internal void Reset()
		{
			foreach (RasterizeShapeElement element in elements)
			{
				element.XH();
			}
		}

		internal void PlaceMarks()
		{
			// First throws if no element is a reference. Lines matching APHH are preferred, and
			// ELZ lines are the fallback. With no anchor at all, marks keep their positions.
			FVV anchor = elements.First(e => e.IsReference).Lines.FirstOrDefault(l => COZ.J(l) ? APHH.J(l) : CUJ.J(441504) != 0);
			if (anchor == null)
			{
				anchor = elements.First(e => e.IsReference).Lines.FirstOrDefault(l => COZ.J(l) ? ELZ.J(l) : CUJ.J(441508) != 0);
			}
			if (anchor != null)
			{
				foreach (TDV mark in marks)
				{
					if (!YHE.J(QKZ.J(mark)))
					{
						int x = KTZ.J(QKZ.J(mark)).X;
						int y = KTZ.J(QKZ.J(mark)).Y - CUJ.J(64536);
						// A zero x is reported as an evidence message, and that mark is not moved.
						if (x == 0)
						{
							IHX.J(owner.EvidenceMessages, new LQJ((ushort)CUJ.J(64540), (ushort)CUJ.J(64544), x, y));
						}
						else
						{
							if (x > CUJ.J(64548))
							{
								x -= CUJ.J(64552);
							}
							if (LEZ.J(owner))
							{
								x *= CUJ.J(64556);
							}
							if ((int)NIZ.J(owner) == CUJ.J(64560))
							{
								y += KGZ.J(AKZ.J(owner));
							}
							y += RKZ.J(CEZ.J(owner));
							// The mark is placed relative to the anchor. For example, an anchor at
							// (100, 40) with an adjusted x of 5 and y of 3 puts the mark at (105,
							// 43).
							int anchorX = ZGZ.J(anchor).X + x;
							DHE.J(mark, new Position<int>(anchorX, ZGZ.J(anchor).Y + y));
						}
					}
				}
			}
		}

		internal FVV FindLineInElements(Key16 key)
		{
			foreach (RasterizeShapeElement element in elements)
			{
				// Returns the first non-null result in element order, or null.
				FVV line = element.FindLine(key, CUJ.J(64564) != 0);
				if (line != null)
				{
					return line;
				}
			}
			return null;
		}

		internal void Render()
		{
			NHE.J(CUJ.J(64568));
			XHE.J(CUJ.J(64572));
			MOZ.J();
			// Each element's ZH runs between MOZ.J and QOZ.J.
			foreach (RasterizeShapeElement element in elements)
			{
				element.ZH();
			}
			QOZ.J();
		}

		private void LoadElements()
		{
			AKX.J(AKZ.J(owner)).ForEach<IShapeElement>(AddElement);
			// OrderBy is stable, so elements with equal keys keep the order in which they were
			// added.
			elements = elements.OrderBy(e => OZZ.J(BZZ.WH(e))).ToList();
		}

		/// <summary>
		/// Keeps the element only when its Kind is 0 or equals the looked-up value. Any other kind
		/// adds an EQJ evidence message and discards the element. The startRow update happens
		/// before the kind check, so even a discarded element can change startRow.
		/// </summary>
		private void AddElement(IShapeElement shape)
		{
			RasterizeShapeElement element = new RasterizeShapeElement(owner, shape);
			if (SNZ.J(BZZ.WH(element)) == 0 && (int)NIZ.J(owner) != CUJ.J(64576))
			{
				startRow = EHE.J(AKZ.J(owner));
			}
			if ((byte)element.Kind == CUJ.J(64580))
			{
				element.Build(lineTable);
				elements.Add(element);
				return;
			}
			if (element.Kind == 0)
			{
				element.Build(lineTable);
				elements.Add(element);
				return;
			}
			IHX.J(owner.EvidenceMessages, new EQJ());
		}

		private void OnMessage(IEvidenceMessageBase message)
		{
			IHX.J(owner.EvidenceMessages, (EvidenceMessage)message);
		}
	}
}
