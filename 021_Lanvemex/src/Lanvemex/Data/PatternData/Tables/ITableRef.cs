/*
 * Defines the table collections for pattern data. Each class wraps a Key16-keyed item collection,
 * reports its TableKind, makes blank items, and offers key helpers that return the first unused
 * key from a fixed candidate range. The shape-line table goes further: it groups sub lines under a
 * main line by MainIndex. It also resolves widening settings in a fixed order (sub line first,
 * then main line, then the shape's defaults) and chooses a regionized knitting element by
 * technology and mirror side. The Ypi table hands out free indexes and sort indexes in steps of
 * 100, and fills a zero sort index when an item is added.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Data.PatternData.Tables;
using Melnoro.Tables.Shape;
using Lanvemex.Vision.Document.Dataobjects.PatternData.Tables;
using A;

namespace Lanvemex.Data.PatternData.Tables
{
	using KnittingTechnology = global::Lanvemex.Components.Data.PatternData.KnittingTechnology;

	/// <summary>
	/// Shape-line keys hold a main number and a sub number. Items that share a MainIndex form one
	/// group: one main line (IsSubItem false) and its sub lines.
	/// </summary>
	internal sealed class TableRefShapeLine : TableRefCollection<ITableItemRefShapeLine>, ITableRefShapeLine, ITableRefBase<ITableItemRefShapeLine>, ITableRefBase, System.Collections.IEnumerable, IDataContractRef, IDataContract, Lanvemex.ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, System.Collections.Generic.IEnumerable<ITableItemRefShapeLine>
	{
		private const ushort tableId = 654;

		private const ushort BaseId = 99;

		public TableRefShapeLine(ITableDataPresenter parent)
			: base(parent)
		{
		}

		/// <summary>A new line item of this table, which the caller fills and adds.</summary>
		public ITableItemRefShapeLine ShapeLineSegmentRel => CreateItem();

		public override ITableItemRefShapeLine CreateItem()
		{
			return new UYD(null);
		}

		public override TableKind Kind
		{
			get
			{
				return TableKind.ShapeLine;
			}
		}

		public bool HasSubItems(Key16 key)
		{
			// The lookup by key runs before the lock is taken; an unknown key gives false.
			ITableItemRefShapeLine tableItemRefShapeLine = this[key];
			if (tableItemRefShapeLine != null)
			{
				// The lock on items is held for the whole scan of the group.
				lock (items)
				{
					ushort majorId = tableItemRefShapeLine.MainIndex;
					foreach (ITableItemRefShapeLine current in this)
					{
						if (current.MainIndex != majorId)
							continue;

						// The looked-up item is itself part of the scan, so a key that names a sub
						// line gives true.
						if (current.IsSubItem)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public bool HasSubItems(ITableItemRefShapeLine item)
		{
			return HasSubItems(item.Key);
		}

		public ITableItemRefShapeLine GetMainLine(ITableItemRefShapeLine subLine)
		{
			if (subLine == null)
			{
				return null;
			}
			if (!subLine.IsSubItem)
			{
				return subLine;
			}
			// A sub line that is not stored in this table gives null, even if its group exists.
			if (ContainsKey(subLine.Key))
			{
				// Returns the first non-sub line with the same MainIndex, or null when the group
				// has no main line.
				return Enumerable.FirstOrDefault(this, delegate(ITableItemRefShapeLine line)
				{
					if (!line.IsSubItem)
					{
						return line.MainIndex == subLine.MainIndex;
					}
					return false;
				});
			}
			return null;
		}

		public bool isTypTB(ShapeMainLineType mainLineType)
		{
			return mainLineType == ShapeMainLineType.BindOff || mainLineType == ShapeMainLineType.BindOffNarrowing || mainLineType == ShapeMainLineType.BindOffBase;
		}

		public Key16 GetLastMainLine()
		{
			// "Last" follows enumeration order. The result is default(Key16) when the table is
			// empty or holds only sub lines.
			return this.Where(item => !item.IsSubItem).Select(item => item.Key).LastOrDefault();
		}

		public void Unlock(ushort lineGroup)
		{
			SetModified();
		}

		/// <summary>
		/// Main keys are the shape line keys of main numbers 1 to 8 with sub number 0, so at most
		/// 8 main lines; default(Key16) means none is free.
		/// </summary>
		public Key16 GetFreeMainKey()
		{
			Key16 key = default(Key16);
			// Example: with mains 1 and 2 taken, the loop returns the key for main 3, sub 0.
			for (ushort num = 1; num <= 8; num++)
			{
				key = default(Key16).CreateShapeLineKey(num, 0);
				bool flag = items.ContainsKey(key);
				if (!flag)
				{
					return key;
				}
			}
			return default(Key16);
		}

		/// <summary>
		/// Finds the first two free main keys from the same eight slots as GetFreeMainKey. When
		/// only one is free it is left in key1 and the result is false.
		/// </summary>
		public bool GetFreeMainKeys(out Key16 key1, out Key16 key2)
		{
			Key16 key4 = default(Key16);
			key1 = default(Key16);
			key2 = default(Key16);
			for (ushort num = 1; num <= 8; num++)
			{
				key4 = default(Key16).CreateShapeLineKey(num, 0);
				bool flag = items.ContainsKey(key4);
				if (!flag)
				{
					// An unset key1 is detected by comparing its Key with default(Key16).Key. The
					// first free slot goes to key1, and the second goes to key2 and ends the
					// search. Example: with slots 1 and 3 taken, key1 becomes (2,0), key2 becomes
					// (4,0), and the result is true.
					bool flag2 = key1.Key == default(Key16).Key;
					if (flag2)
					{
						key1 = key4;
					}
					else
					{
						key2 = key4;
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Sub keys keep the main number and use sub numbers 1 and 2 only; default(Key16) when
		/// both are taken.
		/// </summary>
		public Key16 GetFreeSubKey(Key16 mainKey)
		{
			Key16 key = default(Key16);
			ushort majorId = mainKey.GetShapeLineMainNumber();
			// Example: for a main key with main number 3, the loop tries (3,1) and then (3,2).
			for (ushort num = 1; num <= 2; num++)
			{
				key = default(Key16).CreateShapeLineKey(majorId, num);
				bool flag = items.ContainsKey(key);
				if (!flag)
				{
					return key;
				}
			}
			return default(Key16);
		}

		/// <summary>
		/// Like GetFreeSubKey but over sub numbers 1, 2 and 3; returns false, possibly with key1
		/// set, when fewer than two are free.
		/// </summary>
		public bool GetFreeSubKeys(Key16 mainKey, out Key16 key1, out Key16 key2)
		{
			Key16 key4 = default(Key16);
			key1 = default(Key16);
			key2 = default(Key16);
			ushort majorId = mainKey.GetShapeLineMainNumber();
			// Example: with (3,1) taken, key1 becomes (3,2), key2 becomes (3,3), and the result is
			// true.
			for (ushort num = 1; num <= 3; num++)
			{
				key4 = default(Key16).CreateShapeLineKey(majorId, num);
				bool flag = items.ContainsKey(key4);
				if (!flag)
				{
					bool flag2 = key1.Key == default(Key16).Key;
					if (flag2)
					{
						key1 = key4;
					}
					else
					{
						key2 = key4;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Resolves the widening element key, the overlap flags and the width for a shape line,
		/// reading each from the sub line, then the main line, then the shape defaults. On false
		/// the ref values are unchanged. subShapeLine is still set to the looked-up line whenever
		/// the key exists.
		/// </summary>
		public bool FindWideningInformation(Key16 shapeLineKey, ref FKey16 wideningKey, ref ShapeFlags shapeFlags, ref ushort wideningWidth, ref bool isMultiStepWidening, out ITableItemRefShapeLine subShapeLine)
		{
			ITableItemRefShapeLine tableItemRefShapeLine = this[shapeLineKey];
			if (tableItemRefShapeLine == null)
			{
				subShapeLine = null;
				return false;
			}
			subShapeLine = tableItemRefShapeLine;
			// A main line is its own main line, so for a main line both mainLine and subShapeLine
			// point to the same item.
			ITableItemRefShapeLine mainLine = GetMainLine(subShapeLine);
			if (mainLine == null)
			{
				return false;
			}
			ISingleShape patternData = base.Presenter as ISingleShape;
			// Defaults come from the presenter viewed as ISingleShape. A null at any step ends
			// with false, so patternData is only used further on when it is non-null.
			IDefaultShapeLineValues defaultShapeLineValues = patternData != null ? patternData.BaseShapeElement?.DefaultShapeLineValues : null;
			if (defaultShapeLineValues == null)
			{
				return false;
			}
			// Only two cases go on: a Widening line, or a WithoutFunction line whose main line is
			// Widening.
			if (subShapeLine.ShapeMainLineType != ShapeMainLineType.Widening)
			{
				if (subShapeLine.ShapeMainLineType != ShapeMainLineType.WithoutFunction)
				{
					return false;
				}
				if (mainLine.ShapeMainLineType != ShapeMainLineType.Widening)
				{
					return false;
				}
			}
			UnionKeyOrId value;
			// The filling element comes from the sub line, then the main line, then the defaults.
			// A present but empty value counts as unset, and an empty default ends with false.
			if (subShapeLine.Widening.FillingUnionKeyOrId.HasValue && !subShapeLine.Widening.FillingUnionKeyOrId.Value.IsEmpty)
			{
				value = subShapeLine.Widening.FillingUnionKeyOrId.Value;
			}
			else if (mainLine.Widening.FillingUnionKeyOrId.HasValue && !mainLine.Widening.FillingUnionKeyOrId.Value.IsEmpty)
			{
				value = mainLine.Widening.FillingUnionKeyOrId.Value;
			}
			else
			{
				if (defaultShapeLineValues.WideningFillingUnionKeyOrId.IsEmpty)
				{
					return false;
				}
				value = defaultShapeLineValues.WideningFillingUnionKeyOrId;
			}
			IShapeData shapeData = patternData.ShapeData;
			IShapeDataPresenter shapeDataPresenter = shapeData?.Presenter;
			IKnittingElementsDataPresenter knittingElementsData;
			// Knitting elements are looked up through the shape data's presenter when one exists,
			// otherwise through the shape data itself.
			if (shapeDataPresenter != null)
			{
				knittingElementsData = (IKnittingElementsDataPresenter)shapeDataPresenter;
			}
			else
			{
				knittingElementsData = shapeData;
			}
			IKnittingElementHost host = knittingElementsData?.GetKnittingElementHost(value);
			// The element must exist, have valid metadata and use the Standard technology model;
			// otherwise no widening information is given.
			if (host == null || !host.KnittingElement.MetaData.IsValid || host.KnittingElement.TechnologyModel != KnittingTechnologyModel.Standard)
			{
				return false;
			}
			// The shape's 1x1 technology picks the default technology and the line's mirror picks
			// the default side; both give way to values carried by the widening element itself.
			IRegionizedKnittingElementData regionizedData = GetRegionizedData(host, value, patternData.MetaData.KnittingTechnology == KnittingTechnology.OneXOne, subShapeLine.ShapeLineMirroredKey.Key != Key16.Empty.Key);
			if (regionizedData == null)
			{
				return false;
			}
			// All ref outputs are written only after the regionized element is found, so every
			// false return happens before any of them changes.
			wideningKey = regionizedData.MetaData.Key;
			// Overlap flags are ORed into the caller's value, keeping bits it already set. The
			// source follows the same sub, main, defaults order.
			if (subShapeLine.Widening.ShapeOverlapWidthWidening.HasValue)
			{
				shapeFlags |= (ShapeFlags)subShapeLine.Widening.ShapeOverlapWidthWidening.Value;
			}
			else if (mainLine.Widening.ShapeOverlapWidthWidening.HasValue)
			{
				shapeFlags |= (ShapeFlags)mainLine.Widening.ShapeOverlapWidthWidening.Value;
			}
			else
			{
				shapeFlags |= (ShapeFlags)defaultShapeLineValues.WideningShapeOverlapWidthWidening;
			}
			// Example: if the sub line has no width and the main line has width 4, wideningWidth
			// becomes 4. If neither has one, the default width is used.
			ushort? wideningWidth2 = subShapeLine.Widening.Width;
			if (wideningWidth2.HasValue)
			{
				wideningWidth = (ushort)subShapeLine.Widening.Width;
			}
			else
			{
				wideningWidth2 = mainLine.Widening.Width;
				if (wideningWidth2.HasValue)
				{
					wideningWidth = (ushort)mainLine.Widening.Width;
				}
				else
				{
					wideningWidth = defaultShapeLineValues.WideningWidth;
				}
			}
			return true;
		}

		/// <summary>
		/// Picks one region of the host's element. The technology and side come from the element
		/// key when it carries them; otherwise they come from the two flags, which set the
		/// defaults.
		/// </summary>
		private IRegionizedKnittingElementData GetRegionizedData(IKnittingElementHost host, UnionKeyOrId elementId, bool isHalfSleeve, bool isMirrored)
		{
			KnittingTechnology technology = isHalfSleeve ? KnittingTechnology.OneXOne : KnittingTechnology.AllNeedles;
			MirrorKind mirror = isMirrored ? MirrorKind.Mirrored : MirrorKind.NotMirrored;
			// A technology carried by the element key is kept only if at least one of its two
			// regions exists. If neither exists the result is null, with no switch to the other
			// technology.
			if (elementId.KnittingTechnology.HasValue)
			{
				switch (elementId.KnittingTechnology.Value)
				{
					case KnittingTechnology.AllNeedles:
						if (!host.IsRegionAvailable(SourceRegion.RegionStandardLeft) && !host.IsRegionAvailable(SourceRegion.RegionStandardRight))
						{
							return null;
						}
						break;
					case KnittingTechnology.OneXOne:
						if (!host.IsRegionAvailable(SourceRegion.Region1x1L1Left) && !host.IsRegionAvailable(SourceRegion.Region1x1L1Right))
						{
							return null;
						}
						break;
				}
				technology = elementId.KnittingTechnology.Value;
			}
			else if (technology == KnittingTechnology.AllNeedles)
			{
				if (!host.IsRegionAvailable(SourceRegion.RegionStandardLeft) && !host.IsRegionAvailable(SourceRegion.RegionStandardRight))
				{
					technology = KnittingTechnology.OneXOne;
				}
			}
			else if (technology == KnittingTechnology.OneXOne)
			{
				if (!host.IsRegionAvailable(SourceRegion.Region1x1L1Left) && !host.IsRegionAvailable(SourceRegion.Region1x1L1Right))
				{
					technology = KnittingTechnology.AllNeedles;
				}
			}
			// A mirror kind carried by the element key overrides the isMirrored flag.
			if (elementId.MirrorKind.HasValue)
			{
				mirror = elementId.MirrorKind.Value;
			}
			// Not mirrored prefers the left region and mirrored prefers the right, each falling
			// back to the other side. Example: AllNeedles, not mirrored, with only the standard
			// right region present, gives RegionIdStandardRight.
			switch (technology)
			{
				case KnittingTechnology.AllNeedles:
					if (mirror == MirrorKind.NotMirrored)
					{
						if (host.IsRegionAvailable(SourceRegion.RegionStandardLeft))
						{
							return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionIdStandardLeft, false);
						}
						return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionIdStandardRight, false);
					}
					if (host.IsRegionAvailable(SourceRegion.RegionStandardRight))
					{
						return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionIdStandardRight, false);
					}
					return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionIdStandardLeft, false);
				case KnittingTechnology.OneXOne:
					if (mirror == MirrorKind.NotMirrored)
					{
						if (host.IsRegionAvailable(SourceRegion.Region1x1L1Left))
						{
							return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionId1x1L1Left, false);
						}
						return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionId1x1L1Right, false);
					}
					if (host.IsRegionAvailable(SourceRegion.Region1x1L1Right))
					{
						return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionId1x1L1Right, false);
					}
					return host.GetRegionizedKnittingElement(KnittingElementRegions.RegionId1x1L1Left, false);
				// Any other technology value carried by the key gives null.
				default:
					return null;
			}
		}
	}
	internal sealed class TableRefShapeMark : TableRefCollection<ITableItemRefShapeMark>, ITableRefShapeMark, ITableRefBase<ITableItemRefShapeMark>, ITableRefBase, System.Collections.IEnumerable, IDataContractRef, IDataContract, Lanvemex.ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, System.Collections.Generic.IEnumerable<ITableItemRefShapeMark>
	{
		public TableRefShapeMark(ITableDataPresenter parent)
			: base(parent)
		{
		}

		public override ITableItemRefShapeMark CreateItem()
		{
			return new TableItemRefShapeMark(null);
		}

		public override TableKind Kind
		{
			get
			{
				return TableKind.ShapeMark;
			}
		}
	}
	internal sealed class TableRefFabricPiece : TableRefCollection<ITableItemRefFabricPiece>, ITableRefFabricPiece, ITableRefBase<ITableItemRefFabricPiece>, ITableRefBase, System.Collections.IEnumerable, IDataContractRef, IDataContract, Lanvemex.ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, System.Collections.Generic.IEnumerable<ITableItemRefFabricPiece>
	{
		public TableRefFabricPiece(ITableDataPresenter parent)
			: base(parent)
		{
		}

		public override ITableItemRefFabricPiece CreateItem()
		{
			return new TableItemRefFabricPiece(null);
		}

		public override TableKind Kind
		{
			get
			{
				return TableKind.FabricPiece;
			}
		}
		public Key16 GetNextFreeMainKey()
		{
			Key16 key = default(Key16);
			// There are six candidates: 9999, 19999, up to 59999. Example: with 9999 and 19999
			// taken, the result is 29999. The result is default(Key16) when all six are taken.
			for (int num = 9999; num <= 59999; num += 10000)
			{
				key = new Key16((ushort)num);
				bool flag = ContainsKey(key);
				if (!flag)
				{
					return key;
				}
			}
			return default(Key16);
		}
	}

	internal sealed class TableRefYarnMeasureWheel : TableRefCollection<ITableItemRefYarnMeasureWheel>, ITableRefYarnMeasureWheel, ITableRefBase<ITableItemRefYarnMeasureWheel>, ITableRefBase, System.Collections.IEnumerable, IDataContractRef, IDataContract, Lanvemex.ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, System.Collections.Generic.IEnumerable<ITableItemRefYarnMeasureWheel>
	{
		public TableRefYarnMeasureWheel(ITableDataPresenter parent)
			: base(parent)
		{
		}

		public override ITableItemRefYarnMeasureWheel CreateItem()
		{
			return new TableItemRefYarnMeasureWheel(null);
		}

		public override TableKind Kind
		{
			get
			{
				return TableKind.YarnMeasureWheel;
			}
		}
		public Key16 GetNextFreeKey()
		{
			// Tries keys 1, 9, 17 and so on in steps of 8, returning the first one not in the
			// items dictionary.
			for (ushort num = 1; num < ushort.MaxValue; num = (ushort)(num + 8))
			{
				if (!items.ContainsKey(new Key16(num)))
				{
					return new Key16(num);
				}
			}
			throw new System.ApplicationException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableRefFull);
		}
	}

	internal sealed class TableRefYarn : TableRefCollection<ITableItemRefYarn>, ITableRefYarn, ITableRefBase<ITableItemRefYarn>, ITableRefBase, System.Collections.IEnumerable, IDataContractRef, IDataContract, Lanvemex.ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, System.Collections.Generic.IEnumerable<ITableItemRefYarn>
	{
		public TableRefYarn(ITableDataPresenter parent)
			: base(parent)
		{
		}

		public override ITableItemRefYarn CreateItem()
		{
			return new TableItemRefYarn(null);
		}

		public override TableKind Kind
		{
			get
			{
				return TableKind.Yarn;
			}
		}
		public Key16 GetNextFreeKey()
		{
			// Same scan as the yarn measure wheel table: keys 1, 9, 17 and so on, first absent one
			// wins.
			for (ushort num = 1; num < ushort.MaxValue; num = (ushort)(num + 8))
			{
				if (!items.ContainsKey(new Key16(num)))
				{
					return new Key16(num);
				}
			}
			throw new System.ApplicationException(Lanvemex.Components.Data.PatternData.Properties.Resources.TableRefFull);
		}
	}

	internal sealed class TableRefStitchDensity : TableRefCollection<ITableItemRefStitchDensity>, ITableRefStitchDensity, ITableRefBase<ITableItemRefStitchDensity>, ITableRefBase, System.Collections.IEnumerable, IDataContractRef, IDataContract, Lanvemex.ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, System.Collections.Generic.IEnumerable<ITableItemRefStitchDensity>
	{
		public TableRefStitchDensity(ITableDataPresenter parent)
			: base(parent)
		{
		}

		public override ITableItemRefStitchDensity CreateItem()
		{
			return new TableItemRefStitchDensity(null);
		}

		public override TableKind Kind
		{
			get
			{
				return TableKind.StitchDensity;
			}
		}
		public Key16 GetNextFreeMainKey()
		{
			Key16 key = default(Key16);
			// There are ten candidates: 10, 110, up to 910, since 1010 is past the limit. The
			// result is default(Key16) when all are taken.
			for (ushort num = 10; num <= 1000; num = (ushort)(num + 100))
			{
				key = new Key16(num);
				bool flag = ContainsKey(key);
				if (!flag)
				{
					return key;
				}
			}
			return default(Key16);
		}
	}
	internal sealed class TableRefYpi : TableRefParameterBase<ITableItemRefYpi>, ITableRefYpi, ITableRefParameterBase<ITableItemRefYpi>, ITableRefParameterBase, ITableRefBase, System.Collections.IEnumerable, IDataContractRef, IDataContract, Lanvemex.ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, Lanvemex.Components.Data.PatternData.Tables.ITableRefBase<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefYpi>, System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefYpi>
	{
		/// <summary>
		/// Holds the result of the first Q lookup; it is reused on later reads without rescanning.
		/// </summary>
		private TableItemRefYpi ypiKmmw;

		/// <summary>
		/// Cast requires every stored item to be a TableItemRefYpi, and First throws
		/// InvalidOperationException when no item has ItemType Q.
		/// </summary>
		public ITableItemRefYpi Q => ypiKmmw ?? (ypiKmmw = Enumerable.First(Enumerable.Cast<TableItemRefYpi>(items.Values), item => item.ItemType == TableItemYpiType.Q));

		public TableRefYpi(ITableDataPresenter parent)
			: base(parent)
		{
		}

		public override ITableItemRefYpi CreateItem()
		{
			return new TableItemRefYpi(null);
		}

		public override TableKind Kind
		{
			get
			{
				return TableKind.Ypi;
			}
		}
		public ushort? GetNextFreeYpiIndex()
		{
			// An empty table always starts at index 100.
			if (items.Count == 0)
			{
				return 100;
			}
			// There are 561 candidates, 100 to 56100. The loop stops after 56100, so the ushort
			// counter never goes past 56200.
			for (ushort index = 100; index <= 56100; index += 100)
			{
				if (Enumerable.All(this, delegate(ITableItemRefYpi item)
				{
					int? hiddenIndex = item.YpiIndex;

					ushort num3 = index;
					// Only items with a YpiIndex equal to the candidate block it; items with no
					// YpiIndex never do. Example: with indexes 100 and 300 in use, the result is
					// 200.
					return (hiddenIndex.GetValueOrDefault() != num3) || !hiddenIndex.HasValue;
				}))
				{
					return index;
				}
			}
			// Null means every candidate is taken.
			return null;
		}

		public ushort GetNextSortIndexByType(TableItemYpiType itemType)
		{
			if (items.Count > 0)
			{
				List<ITableItemRefYpi> list = this.ToList();
				if (list.Count > 0)
				{
					// The next sort index is 100 above the largest one in the table. Example: sort
					// indexes 100 and 300 give 400. itemType plays no part in the result.
					return (ushort)(Enumerable.Max<ITableItemRefYpi, ushort>(list, item => item.SortIndex) + 100);
				}
			}
			return 100;
		}

		public override bool Add(ITableItemRefYpi item)
		{
			// A sort index of 0 counts as unassigned and is filled before the item is stored, so
			// new items go after the existing ones.
			if (item.SortIndex == 0)
			{
				item.SortIndex = GetNextSortIndexByType(item.ItemType);
			}
			return base.Add(item);
		}
	}
}
