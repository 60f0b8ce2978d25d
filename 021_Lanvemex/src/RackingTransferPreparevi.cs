/*
 * Derives per-needle design symbols for knit rows from the racking-transfer rows that share their
 * visual row number. Determine first inserts one row at selected non-design rows. It then, for
 * each knit row, copies symbols and color indexes from a row with a nonzero rear racking value.
 * When design rows of that visual row also rack, it traces each needle's transfer path across
 * them, clusters overlapping paths into groups and writes group symbols into the knit row.
 * KnittingElement must hold a pattern element before Determine runs; all helpers are static and
 * touch only the rows passed to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using BLOCKF = Lanvemex.Components.Data.PatternData.State.ControlDataKind;
using NEEDLEH = Lanvemex.Components.Data.PatternData.State.NeedleDataKind;
using IRowData = Lanvemex.Components.Data.PatternData.State.IRowData;
using ISimpleRowData = Lanvemex.Components.Data.PatternData.State.ISimpleRowData;
using IKnittingElementStateData = Lanvemex.Components.Data.PatternData.State.IKnittingElementStateData;

internal sealed class RackingTransferPreparevi : IDetermineDesignSymbols
{
    /// <summary>
    /// Backing field for KnittingElement; if it is still null when Determine runs, Determine traces
    /// an error and changes nothing.
    /// </summary>
    private IKnittingElementData @func;
    /// <summary>
    /// Maps a packed pair of needle-action bytes (front action in the high byte, rear action in the
    /// low byte) to the symbol written into a knit row. Every key is below 256, so a lookup
    /// succeeds only when the front byte is zero; for example front 0 and rear 5 pack to 5, which
    /// maps to NET_MESHES.
    /// </summary>
    private static readonly Dictionary<ushort, SymbolId> symbolIds;
    /// <summary>
    /// Fills the table once for the type; Dictionary.Add throws on a duplicate key, so each packed
    /// value may appear only once.
    /// </summary>
    static RackingTransferPreparevi()
	{
		Dictionary<ushort, SymbolId> dictionary = new Dictionary<ushort, SymbolId>();
		dictionary.Add(0, SymbolId.START);
		dictionary.Add(1, SymbolId.SELVEDGE_FIRST_COURSE);
		dictionary.Add(2, SymbolId.KNIT_BACK_AND_FRONT);
		dictionary.Add(3, SymbolId.SIDE_WALE);
		dictionary.Add(4, SymbolId.ONLY_FRONT_KNITTING);
		dictionary.Add(8, SymbolId.ONLY_BACK_KNITTING);
		dictionary.Add(5, SymbolId.NET_MESHES);
		dictionary.Add(16, SymbolId.EXCHANGE_BACK1_FRONT0);
		dictionary.Add(17, SymbolId.EXCHANGE_BACK1_FRONT1);
		dictionary.Add(18, SymbolId.EXCHANGE_BACK1_FRONT2);
		dictionary.Add(19, SymbolId.EXCHANGE_BACK1_FRONT3);
		dictionary.Add(20, SymbolId.EXCHANGE_BACK2_FRONT0);
		dictionary.Add(21, SymbolId.EXCHANGE_BACK2_FRONT1);
		dictionary.Add(22, SymbolId.EXCHANGE_BACK2_FRONT2);
		dictionary.Add(23, SymbolId.EXCHANGE_BACK2_FRONT3);
		dictionary.Add(24, SymbolId.EXCHANGE_BACK3_FRONT0);
		dictionary.Add(25, SymbolId.EXCHANGE_BACK3_FRONT1);
		dictionary.Add(26, SymbolId.EXCHANGE_BACK3_FRONT2);
		dictionary.Add(27, SymbolId.EXCHANGE_BACK3_FRONT3);
		dictionary.Add(48, SymbolId.EXCHANGE_FRONT0_BACK0);
		dictionary.Add(49, SymbolId.EXCHANGE_FRONT0_BACK1);
		dictionary.Add(50, SymbolId.EXCHANGE_FRONT0_BACK2);
		dictionary.Add(51, SymbolId.EXCHANGE_FRONT0_BACK3);
		dictionary.Add(52, SymbolId.EXCHANGE_FRONT1_BACK0);
		dictionary.Add(53, SymbolId.EXCHANGE_FRONT1_BACK1);
		dictionary.Add(54, SymbolId.EXCHANGE_FRONT1_BACK2);
		dictionary.Add(55, SymbolId.EXCHANGE_FRONT1_BACK3);
		dictionary.Add(56, SymbolId.EXCHANGE_FRONT2_BACK0);
		dictionary.Add(57, SymbolId.EXCHANGE_FRONT2_BACK1);
		dictionary.Add(58, SymbolId.EXCHANGE_FRONT2_BACK2);
		dictionary.Add(59, SymbolId.EXCHANGE_FRONT2_BACK3);
		dictionary.Add(60, SymbolId.EXCHANGE_FRONT3_BACK0);
		dictionary.Add(61, SymbolId.EXCHANGE_FRONT3_BACK1);
		dictionary.Add(62, SymbolId.EXCHANGE_FRONT3_BACK2);
		dictionary.Add(63, SymbolId.EXCHANGE_FRONT3_BACK3);
		dictionary.Add(65, SymbolId.KNIT_FRONT_BACK1_FRONT3);
		dictionary.Add(66, SymbolId.KNIT_FRONT_BACK2_FRONT3);
		dictionary.Add(67, SymbolId.KNIT_FRONT_BACK3_FRONT2);
		dictionary.Add(64, SymbolId.KNIT_FRONT_BACK3_FRONT0);
		dictionary.Add(6, SymbolId.KNIT_FRONT_BACK1_FRONT2);
		dictionary.Add(7, SymbolId.KNIT_FRONT_BACK1_FRONT1);
		dictionary.Add(10, SymbolId.BACK_FRONT1_BACK2_FRONT1);
		dictionary.Add(11, SymbolId.BACK_FRONT1_BACK2_FRONT2);
		dictionary.Add(12, SymbolId.BACK_FRONT1_BACK2_FRONT3);
		dictionary.Add(9, SymbolId.BACK_FRONT1_BACK2_FRONT0);
		dictionary.Add(14, SymbolId.BACK_FRONT1_BACK3_FRONT2);
		dictionary.Add(15, SymbolId.BACK_FRONT1_BACK3_FRONT3);
		dictionary.Add(13, SymbolId.BACK_FRONT1_BACK3_FRONT0);
		dictionary.Add(37, SymbolId.BACK_FRONT2_BACK3_FRONT3);
		dictionary.Add(35, SymbolId.BACK_FRONT2_BACK3_FRONT1);
		dictionary.Add(34, SymbolId.BACK_FRONT2_BACK3_FRONT0);
		symbolIds = dictionary;
	}
     
    public IKnittingElementData KnittingElement
    {
        get
        {
            return @func;
        }
        set
        {
            @func = value;
        }
    }

    /// <summary>
    /// Works in three passes over the element's state data: collect rows where the visual row
    /// number changes, insert one row at each of them, then rebuild symbols for every knit row.
    /// overwriteManual goes unchanged to both color helpers, where it chooses between a rule based
    /// on the knit row's selection and one based on the symbol already present.
    /// </summary>
    public void Determine(bool overwriteManual)
    {
        if (KnittingElement == null)
        {
            System.Diagnostics.Trace.TraceError("Got null for knitting element");
            return;
        }
        // An element of any kind other than Pattern is rejected with a trace and left unchanged.
        if (KnittingElement.Kind != KnittingElementKind.Pattern)
        {
            System.Diagnostics.Trace.TraceError("Knitting element is not a knitting");
            return;
        }
        IKnittingElementStateData knittingElementStateData = KnittingElement.StateData;
        List<Key32> list = new List<Key32>();
        // Last visual row number seen; starting at -1 makes the first examined row count as a
        // change.
        int num = -1;
        // Only even row indexes are examined: with rows 0 to 5 the loop compares the visual
        // numbers of rows 0, 2 and 4.
        for (int i = 0; i < knittingElementStateData.NrOfRows; i += 2)
        {
            IRowData rowData = knittingElementStateData.GetRowByIndex(i);
            int num2 = rowData.GetOrDefault<IControlDataRowNumberVisual>(BLOCKF.RowNumberVisual).Number;
            if (num2 != num)
            {
                // A design row is not collected, but its number still becomes the new comparison
                // value below.
                if (!rowData.IsDesignRow)
                {
                    // Row ids rather than indexes are kept because the insertions below shift row
                    // positions; Contains keeps each id once.
                    if (!list.Contains(rowData.RowId)) list.Add(rowData.RowId);
                }
                num = num2;
            }
        }
        foreach (Key32 current in list)
        {
            // The row is found again by uid so its current index is used after earlier insertions;
            // one row is inserted there and the single returned row is taken.
            IRowData rowData2 = knittingElementStateData.InsertRows(knittingElementStateData.FindIndexOfRow(knittingElementStateData.GetRowByUid(current)), 1, false, false, false)[0];
            IControlDataRowNumberVisualRw controlDataRowNumberVisual = rowData2.GetOrDefault<IControlDataRowNumberVisual>(BLOCKF.RowNumberVisual).GetWriteable();
            // Recalculate is cleared on the inserted row's visual row number, and the writable
            // value is stored back with Set, as every other write in this file is.
            controlDataRowNumberVisual.Recalculate = false;
            rowData2.Set(BLOCKF.RowNumberVisual, controlDataRowNumberVisual);
        }
        knittingElementStateData.EnableUpdateRowNumbers();
        // Knit rows are materialized with ToList before the loop starts.
        foreach (IRowData current2 in knittingElementStateData.Rows.Where(r => r.IsKnitRow).ToList())
        {
            // All rows that carry the same visual row number as this knit row, in the order
            // GetRowsOfVisualRow returns them.
            List<IRowData> list2 = knittingElementStateData.GetRowsOfVisualRow(current2.GetOrDefault<IControlDataRowNumberVisual>(BLOCKF.RowNumberVisual).Number).ToList<IRowData>();
            // First row of the visual row whose rear racking value is nonzero. The helper in the
            // first clause returns IsDesignRow, so that clause accepts design and non-design rows
            // alike.
            IRowData rowData3 = list2.FirstOrDefault((IRowData r) => (!r.IsDesignRow || RackingTransferPreparevi.requireRackingTransferManualVisible(r)) && RackingTransferPreparevi.requireRackingTransferFirstRow(r));
            IRowData rowData4 = rowData3;
            if (rowData4 == null)
            {
                rowData4 = list2.FirstOrDefault((IRowData r) => r.IsDesignRow && RackingTransferPreparevi.requireRackingTransferFirstRow(r));
            }
            // Without any racking row in the visual row, the knit row is left untouched.
            if (rowData4 != null)
            {
                int numberOfNeedles = knittingElementStateData.NrOfNeedles;
                createOrUpdateRackingColor(knittingElementStateData, overwriteManual, rowData4, current2);
                if (rowData3 != null)
                {
                    // The design rows of the visual row, kept in row order;
                    // calculateRackingTransferNeedleTraces follows the transfers through them in
                    // this order.
                    List<IRowData> list3 = list2.Where((IRowData tr) => tr.IsDesignRow && RackingTransferPreparevi.requireRackingTransferManualVisible(tr)).ToList<IRowData>();
                    // The group pass runs only when at least one of those design rows racks.
                    if (list3 != null && list3.Count != 0 && list3.Any((IRowData r) => RackingTransferPreparevi.requireRackingTransferFirstRow(r)))
                    {
                        IList<RackingTransferPreparevi.rackingTransferGroup> rackingGroups = RackingTransferPreparevi.getRackingGroups(RackingTransferPreparevi.calculateRackingTransferNeedleTraces(numberOfNeedles, list3));
                        createOrUpdateRackingGroupColor(knittingElementStateData, rackingGroups, overwriteManual, current2);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Copies symbols and colors from rackingRow into knitRow needle by needle. Needles where
    /// rackingRow already has a symbol are skipped. The symbol comes from symbolIds using the row's
    /// front and rear actions; colors are copied per bed. The three knit-row arrays are written
    /// back at the end.
    /// </summary>
    private static void createOrUpdateRackingColor(IKnittingElementStateData knittingElement, bool overwriteManual, IRowData rackingRow, IRowData knitRow)
    {
        INeedleDataNeedleAction needleDataNeedleAction = rackingRow.GetOrDefault<INeedleDataNeedleAction>(NEEDLEH.NeedleActionsFront);
        INeedleDataNeedleAction needleDataNeedleAction2 = rackingRow.GetOrDefault<INeedleDataNeedleAction>(NEEDLEH.NeedleActionsRear);
        INeedleDataColorIndexFront needleDataColorIndexFront = rackingRow.GetOrDefault<INeedleDataColorIndexFront>(NEEDLEH.ColorIndexesFront);
        INeedleDataColorIndexRear needleDataColorIndexRear = rackingRow.GetOrDefault<INeedleDataColorIndexRear>(NEEDLEH.ColorIndexesRear);
        INeedleDataSymbolIdRw needleDataSymbolIdRw = knitRow.GetOrDefault<INeedleDataSymbolId>(NEEDLEH.SymbolId).GetWriteable();
        INeedleDataColorIndexFrontRw needleDataColorIndexFrontRw = knitRow.GetOrDefault<INeedleDataColorIndexFront>(NEEDLEH.ColorIndexesFront).GetWriteable();
        INeedleDataColorIndexRearRw needleDataColorIndexRearRw = knitRow.GetOrDefault<INeedleDataColorIndexRear>(NEEDLEH.ColorIndexesRear).GetWriteable();
        INeedleDataSelection needleDataSelection = knitRow.GetOrDefault<INeedleDataSelection>(NEEDLEH.Selection);
        INeedleDataSymbolId needleDataSymbolId = rackingRow.GetOrDefault<INeedleDataSymbolId>(NEEDLEH.SymbolId);
        for (int i = 0; i < knittingElement.NrOfNeedles; i++)
        {
            // Only needles whose symbol on the racking row is 0 are considered.
            if (needleDataSymbolId.GetAt(i) == 0)
            {
                // With overwriteManual a needle updates when the knit row is a design row or its
                // selection at the needle is nonzero. Otherwise it updates only when the knit
                // row's symbol is 0 or lies in the racking-transfer direction range between
                // RACKING_TRANSFER_NEEDLE_DIRECTION_UP_2 and
                // RACKING_TRANSFER_NEEDLE_DIRECTION_DOWN_1_FIRST_LAST.
                bool update = overwriteManual
                    ? (i >= knittingElement.NrOfNeedles || knitRow.IsDesignRow || needleDataSelection.GetAt(i) != 0)
                    : (needleDataSymbolIdRw.GetAt(i) == 0 || (ushort)needleDataSymbolIdRw.GetAt(i) >= (ushort)SymbolId.RACKING_TRANSFER_NEEDLE_DIRECTION_UP_2 && (ushort)needleDataSymbolIdRw.GetAt(i) <= (ushort)SymbolId.RACKING_TRANSFER_NEEDLE_DIRECTION_DOWN_1_FIRST_LAST);
                if (update)
                {
                    // Each action is cut to one byte before packing; front 0 and rear 16 give 16,
                    // which maps to EXCHANGE_BACK1_FRONT0.
                    ushort num = (ushort)((byte)needleDataNeedleAction.GetAt(i) << 8 | (byte)needleDataNeedleAction2.GetAt(i));
                    // A packed value missing from the table leaves the knit row's symbol as it
                    // was, while the colors below are still copied.
                    if (RackingTransferPreparevi.symbolIds.ContainsKey(num))
                    {
                        needleDataSymbolIdRw.SetAt(i, RackingTransferPreparevi.symbolIds[num]);
                    }
                    // Each bed's color index is copied only when it differs from Key16.Empty, so
                    // an empty source keeps the knit row's existing color.
                    Key16 key = needleDataColorIndexFront.GetAt(i);
                    if (key.Key != Key16.Empty.Key)
                    {
                        needleDataColorIndexFrontRw.SetAt(i, needleDataColorIndexFront.GetAt(i));
                    }
                    Key16 key2 = needleDataColorIndexRear.GetAt(i);
                    if (key2.Key != Key16.Empty.Key)
                    {
                        needleDataColorIndexRearRw.SetAt(i, needleDataColorIndexRear.GetAt(i));
                    }
                }
            }
        }
        knitRow.Set(NEEDLEH.SymbolId, needleDataSymbolIdRw);
        knitRow.Set(NEEDLEH.ColorIndexesFront, needleDataColorIndexFrontRw);
        knitRow.Set(NEEDLEH.ColorIndexesRear, needleDataColorIndexRearRw);
    }

    /// <summary>
    /// Follows each even source needle through the racking design rows and records where it ends
    /// up, then merges traces that end on the same needle. A row moves the needle only when it
    /// offers a transfer on the bed the needle is not already on; the rear racking value gives the
    /// shift.
    /// </summary>
    private static List<RackingTransferPreparevi.rackingTransferNeedleTrace> calculateRackingTransferNeedleTraces(int numberOfNeedles, List<IRowData> rackingRows)
    {
		List<RackingTransferPreparevi.rackingTransferNeedleTrace> list = new List<RackingTransferPreparevi.rackingTransferNeedleTrace>();
		// Only even needles are traced; odd needles never get a trace.
		for (int i = 0; i < numberOfNeedles; i += 2)
		{
			int num = i;
			// None until the first move, so the first move may go to either bed; after that, moves
			// alternate between beds.
			RackingTransferPreparevi.TargetBed currentBed = RackingTransferPreparevi.TargetBed.None;
			bool flag = false;
			int firstRackingRowIndex = -1;
			RackingTransferPreparevi.TargetBed targetBed = RackingTransferPreparevi.TargetBed.None;
			foreach (IRowData current in rackingRows)
			{
				INeedleDataNeedleActionFront needleDataNeedleActionFront = current.GetOrDefault<INeedleDataNeedleActionFront>(NEEDLEH.NeedleActionsFront);
				INeedleDataNeedleActionRear needleDataNeedleActionRear = current.GetOrDefault<INeedleDataNeedleActionRear>(NEEDLEH.NeedleActionsRear);
				sbyte b = current.GetOrDefault<IControlDataRackingRearValue>(BLOCKF.RackingRearValue).Value;
				if (currentBed != RackingTransferPreparevi.TargetBed.Rear && needleDataNeedleActionFront.GetAt(num).IsTransfer())
				{
					// A front transfer subtracts the racking value: needle 4 with value 2 moves to
					// 2 on the rear bed; a later rear transfer with value -1 then moves it to 1 on
					// the front.
					num -= b;
					currentBed = RackingTransferPreparevi.TargetBed.Rear;
				}
				else
				{
					if (currentBed == RackingTransferPreparevi.TargetBed.Front || !needleDataNeedleActionRear.GetAt(i).IsTransfer())
					{
						continue;
					}
					num += b;
					currentBed = RackingTransferPreparevi.TargetBed.Front;
				}
				// The first move made with a nonzero racking value fixes the trace's row index and
				// target bed; later moves only change the position.
				if (b != 0 && !flag)
				{
					firstRackingRowIndex = current.RowIndex;
					targetBed = currentBed;
					flag = true;
				}
				// Tracing stops once the position leaves the needle range, and the trace is still
				// kept with that out-of-range target.
				if (num < 0 || num >= numberOfNeedles)
				{
					break;
				}
			}
			// A needle that ends where it started produces no trace, including one whose moves
			// cancel out.
			if (num != i)
			{
				list.Add(new RackingTransferPreparevi.rackingTransferNeedleTrace
				{
					SourceNeedle = i,
					TargetNeedle = num,
					TargetBed = targetBed,
					FirstRackingRowIndex = firstRackingRowIndex
				});
			}
		}
		// Builds one trace per distinct target needle, in the order each target first appears.
		List<RackingTransferPreparevi.rackingTransferNeedleTrace> list2 = new List<RackingTransferPreparevi.rackingTransferNeedleTrace>();
		foreach (RackingTransferPreparevi.rackingTransferNeedleTrace rackingTransferNeedleTrace in list.ToList<RackingTransferPreparevi.rackingTransferNeedleTrace>())
		{
			if (!list2.Any((RackingTransferPreparevi.rackingTransferNeedleTrace o) => o.TargetNeedle == rackingTransferNeedleTrace.TargetNeedle))
			{
				List<RackingTransferPreparevi.rackingTransferNeedleTrace> list3 = list.Where((RackingTransferPreparevi.rackingTransferNeedleTrace o) => o.TargetNeedle == rackingTransferNeedleTrace.TargetNeedle).ToList<RackingTransferPreparevi.rackingTransferNeedleTrace>();
				if (list3.Count == 1)
				{
					list2.Add(rackingTransferNeedleTrace);
				}
				else
				{
					// The merged trace takes its source and row index from the trace that racks
					// earliest, and its bed from the one that racks latest. OrderBy is stable, so
					// on equal row indexes both picks fall on the earlier trace in the list.
					RackingTransferPreparevi.rackingTransferNeedleTrace rackingTransferNeedleTrace2 = (from o in list3
					orderby o.FirstRackingRowIndex
					select o).First<RackingTransferPreparevi.rackingTransferNeedleTrace>();
                    RackingTransferPreparevi.rackingTransferNeedleTrace rackingTransferNeedleTrace3 = (from o in list3
					orderby o.FirstRackingRowIndex descending
					select o).First<RackingTransferPreparevi.rackingTransferNeedleTrace>();
					list2.Add(new RackingTransferPreparevi.rackingTransferNeedleTrace
					{
						SourceNeedle = rackingTransferNeedleTrace2.SourceNeedle,
						TargetNeedle = rackingTransferNeedleTrace.TargetNeedle,
						TargetBed = rackingTransferNeedleTrace3.TargetBed,
						FirstRackingRowIndex = rackingTransferNeedleTrace2.FirstRackingRowIndex
					});
				}
			}
		}
		return list2;
    }

    /// <summary>
    /// Clusters traces whose needle spans overlap. Traces 4→2 and 6→3 span 2..4 and 3..6 and form
    /// one group 2..6, while 10→12 starts a new group. A trace joins only the first overlapping
    /// group, and existing groups are never combined with each other.
    /// </summary>
    private static IList<RackingTransferPreparevi.rackingTransferGroup> getRackingGroups(List<RackingTransferPreparevi.rackingTransferNeedleTrace> rackingTransferNeedleTraces)
    {
        IList<RackingTransferPreparevi.rackingTransferGroup> list = new List<RackingTransferPreparevi.rackingTransferGroup>();
        foreach (RackingTransferPreparevi.rackingTransferNeedleTrace current in rackingTransferNeedleTraces)
        {
            int minVal = Math.Min(current.SourceNeedle, current.TargetNeedle);
            int maxVal = Math.Max(current.SourceNeedle, current.TargetNeedle);
            RackingTransferPreparevi.rackingTransferGroup rackingTransferGroup = list.FirstOrDefault(delegate(RackingTransferPreparevi.rackingTransferGroup o)
            {
                // Overlap means either end of the span lies inside the group's range, or the span
                // encloses the range.
                var aaa = ((minVal >= o.MingroupNdlIndex && minVal <= o.MaxgroupNdlIndex) || (maxVal >= o.MingroupNdlIndex && maxVal <= o.MaxgroupNdlIndex) || (minVal < o.MingroupNdlIndex && maxVal > o.MaxgroupNdlIndex));
                return aaa;
            });
            // The group is a struct, so FirstOrDefault returns a default value with a null list
            // when nothing overlaps.
            if (rackingTransferGroup.GroupeNeedleTraceList != null)
            {
                // IndexOf runs before the copy is changed, so it still matches the stored element
                // by value.
                int groupIndex = list.IndexOf(rackingTransferGroup);
                rackingTransferGroup.GroupeNeedleTraceList.Add(current);
                rackingTransferGroup.MingroupNdlIndex = Math.Min(rackingTransferGroup.MingroupNdlIndex, minVal);
                rackingTransferGroup.MaxgroupNdlIndex = Math.Max(rackingTransferGroup.MaxgroupNdlIndex, maxVal);
                // The widened range lives on a copy, so it is written back; the trace list is
                // shared by reference and already holds the new trace.
                list[groupIndex] = rackingTransferGroup;
            }
            else
            {
                list.Add(new RackingTransferPreparevi.rackingTransferGroup
                {
                    MingroupNdlIndex = minVal,
                    MaxgroupNdlIndex = maxVal,
                    GroupeNeedleTraceList = new List<RackingTransferPreparevi.rackingTransferNeedleTrace>
                    {
                        current
                    }
                });
            }
        }
        return list;
    }

    /// <summary>
    /// Writes one symbol per traced source needle into the knit row, based on the group size, the
    /// trace's direction and its target bed.
    /// </summary>
    private static void createOrUpdateRackingGroupColor(IKnittingElementStateData knittingElement, IList<RackingTransferPreparevi.rackingTransferGroup> rackingGroups, bool overwriteManual, IRowData knitRow)
    {
        INeedleDataSymbolIdRw needleDataSymbolIdRw = knitRow.GetOrDefault<INeedleDataSymbolId>(NEEDLEH.SymbolId).GetWriteable();
        INeedleDataSelection needleDataSelection = knitRow.GetOrDefault<INeedleDataSelection>(NEEDLEH.Selection);
        foreach (RackingTransferPreparevi.rackingTransferGroup current in rackingGroups)
        {
            foreach (RackingTransferPreparevi.rackingTransferNeedleTrace current2 in current.GroupeNeedleTraceList)
            {
                // Same choice as in createOrUpdateRackingColor, except that without
                // overwriteManual the accepted existing symbols are the raw values 35 through 38.
                bool update = overwriteManual
                    ? (current2.SourceNeedle >= knittingElement.NrOfNeedles || knitRow.IsDesignRow || needleDataSelection.GetAt(current2.SourceNeedle) != 0)
                    : (needleDataSymbolIdRw.GetAt(current2.SourceNeedle) == 0 || (ushort)needleDataSymbolIdRw.GetAt(current2.SourceNeedle) >= 35 && (ushort)needleDataSymbolIdRw.GetAt(current2.SourceNeedle) <= 38);
                if (update)
                {
                    // A group with one trace marks a group end, right when the target is at or
                    // left of the source and left otherwise.
                    if (current.GroupeNeedleTraceList.Count == 1)
                    {
                        needleDataSymbolIdRw.SetAt(current2.SourceNeedle, (current2.TargetNeedle <= current2.SourceNeedle) ? SymbolId.RACKING_TRANSFER_GROUP_END_RIGHT : SymbolId.RACKING_TRANSFER_GROUP_END_LEFT);
                    }
                    else
                    {
                        // For a group with sources 4 and 6, both on the rear bed, with targets 2
                        // and 3: needle 6 has a smaller source beside it and gets KNIT_BACK_ONLY,
                        // while needle 4 has none and gets KNIT_BACK_AND_FRONT_STRAIGHT_LEFT.
                        if ((current2.TargetBed == RackingTransferPreparevi.TargetBed.Front && current.GroupeNeedleTraceList.Any((RackingTransferPreparevi.rackingTransferNeedleTrace o) => o.SourceNeedle > current2.SourceNeedle)) || (current2.TargetBed == RackingTransferPreparevi.TargetBed.Rear && current.GroupeNeedleTraceList.Any((RackingTransferPreparevi.rackingTransferNeedleTrace o) => o.SourceNeedle < current2.SourceNeedle)))
                        {
                            needleDataSymbolIdRw.SetAt(current2.SourceNeedle, (current2.TargetNeedle <= current2.SourceNeedle) ? SymbolId.KNIT_BACK_ONLY : SymbolId.KNIT_FRONT_ONLY);
                        }
                        else
                        {
                            needleDataSymbolIdRw.SetAt(current2.SourceNeedle, (current2.TargetNeedle <= current2.SourceNeedle) ? SymbolId.KNIT_BACK_AND_FRONT_STRAIGHT_LEFT : SymbolId.KNIT_BACK_AND_FRONT_RIGHT);
                        }
                    }
                }
            }
        }
        knitRow.Set(NEEDLEH.SymbolId, needleDataSymbolIdRw);
    }

    /// <summary>
    /// A row counts as racking when its rear racking value is nonzero, whatever its sign.
    /// </summary>
    private static bool requireRackingTransferFirstRow(IRowData ruleRow)
    {
        return ruleRow.GetOrDefault<IControlDataRackingRearValue>(BLOCKF.RackingRearValue).Value != 0;
    }

    /// <summary>
    /// True exactly for design rows.
    /// </summary>
    private static bool requireRackingTransferManualVisible(IRowData ruleRow)
    {
        return (ruleRow.IsDesignRow ? 1 : 0) == 1;
    }

    /// <summary>
    /// Bed a traced needle is on after its last move, or, in a trace, after its first move with a
    /// nonzero racking value.
    /// </summary>
    private enum TargetBed
    {
        None,
        Front,
        Rear
    }
    /// <summary>
    /// Needle range covered by a cluster of traces, with the traces themselves; the range only ever
    /// widens.
    /// </summary>
    private struct rackingTransferGroup
    {
        public int MingroupNdlIndex;
        public int MaxgroupNdlIndex;
        public List<RackingTransferPreparevi.rackingTransferNeedleTrace> GroupeNeedleTraceList;
    }
    /// <summary>
    /// Path of one needle: start, final position, bed after its first racking move, and the
    /// RowIndex of that move's row, or -1 when no move used a nonzero racking value.
    /// </summary>
    private struct rackingTransferNeedleTrace
    {
        public int SourceNeedle;
        public int TargetNeedle;
        public RackingTransferPreparevi.TargetBed TargetBed;
        public int FirstRackingRowIndex;
    }
}
