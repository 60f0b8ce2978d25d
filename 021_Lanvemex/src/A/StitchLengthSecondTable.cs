/*
 * A table of stitch-length-second item references built on TableRefParameterBase. It creates new
 * items, reports its table kind and works out two kinds of index for items. GetNextFreeNPSIndex
 * tests candidate indexes against the current items one by one. GetNextSortIndexByType takes one
 * step past the largest NKU.J value among items of a matching type. Add fills in that value for
 * items that arrive with zero and then hands them to the base Add. Each of these reads the items
 * through GetTypedItems, which copies the shared dictionary into an array.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	[NoApplicationDifference]
	internal sealed class StitchLengthSecondTable : Lanvemex.Vision.Data.PatternData.Tables.TableRefParameterBase<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond>, Lanvemex.Components.Data.PatternData.Tables.ITableRefStitchLengthSecond, Lanvemex.Components.Data.PatternData.Tables.ITableRefParameterBase<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond>, Lanvemex.Components.Data.PatternData.Tables.ITableRefParameterBase, Lanvemex.Components.Data.PatternData.Tables.ITableRefBase, IEnumerable, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.Tables.ITableRefBase>, Lanvemex.Components.Data.PatternData.IModifyEnqueue, Lanvemex.Components.Data.PatternData.Tables.ITableRefBase<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond>, IEnumerable<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond>
	{
		public StitchLengthSecondTable(Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter presenter) : base(presenter)
		{
		}

		public override Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond CreateItem()
		{
			// The item is built with a null constructor argument and is not in the table until Add
			// is called on it.
			return new TableItemRefStitchLengthSecond(null);
		}

		public override Lanvemex.Components.Data.PatternData.Tables.TableKind Kind
		{
			get
			{
				return (Lanvemex.Components.Data.PatternData.Tables.TableKind)CUJ.J(377368);
			}
		}

		/// <summary>
		/// Returns null when every candidate in the range is rejected, so callers must handle the
		/// case where the range is full.
		/// </summary>
		public ushort? GetNextFreeNPSIndex()
		{
			// The candidate starts at a lower bound and moves by a fixed step until it passes an
			// upper bound.
			ushort index = (ushort)CUJ.J(377372);
			while (index <= CUJ.J(377380))
			{
				// GetTypedItems takes a fresh snapshot on each pass. All is true for an empty
				// sequence, so on an empty table the starting index is returned on the first pass.
				if (this.GetTypedItems().All((Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond item) => (PHN.J(item) == index) == (CUJ.J(450812) != 0)))
				{
					return new ushort?(index);
				}
				index = (ushort)(index + CUJ.J(377376));
			}
			return null;
		}

		public ushort GetNextSortIndexByType(Lanvemex.Components.Data.PatternData.Tables.TableItemStitchLengthSecondType itemType)
		{
			// Tables whose count is not above the threshold skip the search and fall through to
			// the fixed default.
			if (FMU.J(this.items) > CUJ.J(377384))
			{
				// When itemType differs from one particular value, items are matched by comparing
				// their type byte with a constant. Otherwise only items whose type equals itemType
				// exactly are kept.
				List<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond> source = this.GetTypedItems().Where((Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond item) => (byte)itemType != CUJ.J(450816)
					? ((byte)XKU.J(item) == CUJ.J(450820)) == (CUJ.J(450824) != 0)
					: XKU.J(item) == itemType).ToList<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond>();
				if (YKU.J(source) > CUJ.J(377388))
				{
					// The result is the largest NKU.J value among the matches plus a step, cast to
					// ushort. A sum above ushort.MaxValue therefore wraps around.
					return (ushort)(source.Max((Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond item) => NKU.J(item)) + CUJ.J(377392));
				}
			}
			// Returned when the table is too small or no item matches the requested type.
			return (ushort)CUJ.J(377396);
		}

		public override bool Add(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefStitchLengthSecond item)
		{
			// Only an item whose value is zero is given a new one, computed by TKU.J from the
			// item's type (XKU.J). Items that already carry a value keep it.
			if (NKU.J(item) == 0)
			{
				JUX.J(item, TKU.J(this, XKU.J(item)));
			}
			return base.Add(item);
		}
	}
}
