/*
 * Turns a rasterized shape element into per-row needle actions, keys and flags held in the state
 * ams, working over rows amw to amx of the cell grid amy. WH() fills the cells between paired
 * column edges, and HH() hands each row's two edge-index lists to a per-row context object. The
 * WH(ushort, ...) path copies a line's left and right keys over a run of cells, and the higher
 * priority value wins. HH(bool) gathers MultiSteppingInfo records for bottom edges next to those
 * columns, and WH(List, bool) applies them, either from a line's stored widening items or by
 * building new ones in WH(MultiSteppingInfo, ...). Rows that cannot be stepped collect in amo,
 * which WH(List, bool) clears first and HH(bool) then reports as evidence messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;

namespace A
{
    /// <summary>
    /// Класс, описывающий процесс растеризации фигуры.
    /// </summary>
    [DebuggerDisplay("{shapeElement.ShapeElementType} #{Key}")]
    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        private static readonly TraceSwitch J = IVN.J(HUJ.J(70538), HUJ.J(70605));
        private VAV ami;

        private Position<int> aml;

        /// <summary>
        /// Самая нижняя растеризованная строка.
        /// </summary>
        private Position<int> amj = new Position<int>(CUJ.J(63108), CUJ.J(63112));

        /// <summary>
        /// Самый правый растеризованный столбец.
        /// </summary>
        private Position<int> amk = new Position<int>(CUJ.J(63116), CUJ.J(63120));

        private JDV amm;

        private VDV amn;

        private IGoreDataRef amp;

        /// <summary>
        /// Существующие строки данных не попавших в растеризованную фигуру.
        /// </summary>
        private readonly List<IRowData> amo = new List<IRowData>();

        /// <summary>
        /// Состояние.
        /// </summary>
        private readonly OVV ams;

        /// <summary>
        /// Элемент фигуры.
        /// </summary>
        private readonly IShapeElement amt;

        /// <summary>
        /// Счетчик ребер уменьшающих длину строки в данной фигуре.
        /// </summary>
        private readonly Dictionary<Key16, int> amq =
            new Dictionary<Key16, int>();

        /// <summary>
        /// Таблицы % растягивания для указанных строк.
        /// </summary>
        private readonly HashSet<FKey16> amr =
            new HashSet<FKey16>();

        private MVV amu;

        private MVV amv;

        /// <summary>
        /// First row handled by every row loop in this class; WH() and HH() run from here through
        /// amx inclusive.
        /// </summary>
        private int amw;

        /// <summary>
        /// Last row bound of the raster span; HH(bool) stops an offset before it because each of
        /// its rows also reads a neighbouring row of amy.
        /// </summary>
        private int amx;

        /// <summary>
        /// Cell grid indexed [row, column]; each cell's rightKey and bottomKey hold edge keys, and
        /// the tests in HH(bool) treat a bottomKey of 0 as no edge.
        /// </summary>
        private GVV[,] amy;

        /// <summary>
        /// Equals int.MaxValue; the next two constants are one and two below it.
        /// </summary>
        private const int amz = 2147483647;

        private const int ana = 2147483646;

        private const int anb = 2147483645;

        /// <summary>
        /// Инициализация экземпляра.
        /// </summary>
        public RasterizeShapeElement(OVV state, IShapeElement shapeElement1)
        {
            // Only stores the state and shape element; nothing is checked here, so a null surfaces
            // only when a later method uses it.
            ams = state;
            amt = shapeElement1;
        }

        /// <summary>
        /// Включает валиные теневые стороны.
        /// </summary>
        public void WH()
        {
            // Runs only when get_PH() reports true. For each row it pairs every column edge with
            // the first removed edge that column.J accepts. When the line crossing that column
            // passes the NNZ.J check, it fills the cells between the two edges in the row arrays,
            // updates the flags of both end cells and records a floating-form item that starts at
            // the column.
            if (!get_PH())
            {
                return;
            }
            KVV actstate = PEZ.J(ams);

            for (int rowIndex = amw;
                rowIndex <= amx;
                rowIndex += CUJ.J(58912))
            {
                // Both lists are turned into lists once per row, so the inner loop and the
                // FirstOrDefault lookup below reuse the same snapshot instead of enumerating the
                // source again for every column.
                List<int> removedColEdgesIndexes = WH(rowIndex).ToList();

                foreach (int colIndex in HH(rowIndex).ToList())
                {
                    // column carries colIndex into column.J, which serves as the FirstOrDefault
                    // predicate that picks the matching removed edge.
                    NAV column = new NAV();
                    column.colIndex = colIndex;

                    // The grid cell's rightKey names the line crossing this column; a null result
                    // means there is no such line, and the column is skipped.
                    FVV crossingEdge =
                        WH(this.amy[rowIndex, column.colIndex]
                            .rightKey);
                    if (crossingEdge == null)
                    {
                        continue;
                    }

                    ITableItemRefShapeLine refShapeLine =
                        WEZ.J(CEZ.J(ams).LineTable,
                            HEZ.J(crossingEdge));
                    if (refShapeLine == null)
                    {
                        continue;
                    }

                    // Columns whose line fails NNZ.J are left untouched; only lines that pass it
                    // get their span filled.
                    if (!NNZ.J(refShapeLine))
                    {
                        continue;
                    }

                    // FirstOrDefault yields 0 when no removed edge matches, so 0 acts as the
                    // not-found value tested next; a real match at column 0 is treated the same
                    // way and skipped.
                    int removedColEdge =
                        removedColEdgesIndexes
                            .FirstOrDefault(column.J);

                    if (removedColEdge == 0)
                    {
                        continue;
                    }

                    ITableItemRefShapeLine checkedShapeLine =
                        WEZ.J(CEZ.J(ams).LineTable,
                            HEZ.J(crossingEdge));
                    if (checkedShapeLine == null)
                    {
                        continue;
                    }

                    if (!NNZ.J(checkedShapeLine))
                    {
                        continue;
                    }

                    // The four per-row arrays are fetched from actstate for this row and then
                    // written by index below.
                    NeedleActionId[] actp = actstate.actp(rowIndex);
                    NeedleActionId[] actv = actstate.actv(rowIndex);
                    int[] actq = actstate.actq(rowIndex);
                    ShapeFlags[] actt = actstate.actt(rowIndex);

                    // Writes run from colIndex plus an offset up to, but excluding,
                    // removedColEdge; if removedColEdge is not past the start, nothing is written.
                    // There is no bounds check, so both ends must lie inside the row arrays. Each
                    // cell gets two fixed action ids and the value OZZ.J(BZZ.J(this)) in actq.
                    for (int k = column.colIndex +
                                 CUJ.J(58884);
                        k < removedColEdge;
                        k += CUJ.J(58896))
                    {
                        actp[k] = (NeedleActionId)(byte)CUJ.J(58888);
                        actv[k] = (NeedleActionId)(byte)CUJ.J(58892);
                        actq[k] = OZZ.J(BZZ.J(this));
                    }

                    // Both end cells get their ShapeFlags updated, the column through UZZ.J and
                    // the removed edge through GZZ.J, each with a boolean taken from CUJ.J.
                    actt[column.colIndex] =
                        UZZ.J(actt[column.colIndex],
                            CUJ.J(58900) != 0);
                    actt[removedColEdge] =
                        GZZ.J(actt[removedColEdge],
                            CUJ.J(58904) != 0);

                    // The floating-form entry is keyed by row, column and the crossing line's key,
                    // with the section kind cast from a CUJ.J value.
                    KZZ.J(ams.floatFormInfo,
                        rowIndex,
                        column.colIndex,
                        IAX.J(refShapeLine),
                        (FloatingFormInfoItemSectionKind)CUJ.J(58908),
                        RPT.J());
                }
            }
        }

        /// <summary>
        /// Включает невидимые теневые стороны.
        /// </summary>
        internal void HH()
        {
            // Returns at once for a group of shape element types. Otherwise it walks every row
            // from amw to amx and passes each removed-edge index to rowContext.J and each edge
            // index to rowContext.WH.
            ShapeElementType shapeElementType = SNZ.J(amt);
            // The unsigned cast turns a range test into one comparison. The byte value minus the
            // base is cast to uint, so values below the base wrap to a huge number and fail. For
            // example, with a base of 3 and a limit of 2, types 3, 4 and 5 pass, while type 2
            // gives −1, which becomes 4294967295 as uint. A second type value is excluded
            // separately.
            if ((uint)((byte)shapeElementType - CUJ.J(58916)) <=
                (uint)CUJ.J(58920) ||
                (byte)shapeElementType == CUJ.J(58924))
            {
                return;
            }
            for (int rowIndex = amw;
                rowIndex <= amx;
                rowIndex += CUJ.J(58928))
            {
                // A fresh ZAV per row holds this instance and the row index, so the callbacks for
                // one row never see another row's index.
                ZAV rowContext = new ZAV();
                rowContext.eax = this;
                rowContext.index = rowIndex;

                WH(rowIndex)
                    .ForEach(rowContext.J);
                HH(rowIndex)
                    .ForEach(rowContext.WH);
            }
        }

        /// <summary>
        /// Looks up the line for edgeKey, marks it (and its linked line, if it has one) through
        /// YEZ.J, and works out the left and right keys and run lengths. It hands them to the
        /// cell-writing overload when either length passes its threshold. A missing line or missing
        /// linked line adds a ZMJ evidence message carrying a key and TableDirection and stops
        /// without writing any cell.
        /// </summary>
        private void WH(ushort edgeKey,
            int turn,
            int minCellIndex,
            bool dirRL)
        {
            FVV edge = FindLine(edgeKey);
            if (edge == null)
            {
                IHX.J(ams.EvidenceMessages, new ZMJ(edgeKey, TableDirection));
                return;
            }

            ITableItemRefShapeLine refShapeLine = HEZ.J(edge);
            // YEZ.J is applied to the table entry before anything else, so the entry is marked
            // even if the run lengths later turn out too small to write.
            YEZ.J(CYZ.J(CEZ.J(ams).LineTable, IAX.J(refShapeLine)),
                CUJ.J(58932) != 0);

            Key16 leftOld = JEZ.J(refShapeLine);
            Key16 rightOld = DEZ.J(refShapeLine);

            ushort leftPart = VEZ.J(refShapeLine);
            ushort rightPart = AEZ.J(refShapeLine);

            // When JYZ.J reports a linked line, its values fill only the gaps: a key of 0 or a
            // part of 0 counts as unset and is replaced, while non-zero values from the first line
            // are kept. For example, leftPart 4 and rightPart 0 with the linked line's parts 2 and
            // 6 give 4 and 6.
            if (JYZ.J(refShapeLine))
            {
                ITableItemRefShapeLine refShapeLine2 =
                    WEZ.J(CEZ.J(ams).LineTable, refShapeLine);
                if (refShapeLine2 == null)
                {
                    List<EvidenceMessage> messages =
                        ams.EvidenceMessages;
                    // The message for a missing linked line uses a key built by CTZ.J from the
                    // first line's key, TEZ.J and a constant, rather than edgeKey.
                    Key16 missingKey =
                        CTZ.J(IAX.J(refShapeLine),
                            TEZ.J(refShapeLine),
                            (ushort)CUJ.J(58936));

                    IHX.J(messages,
                        new ZMJ(missingKey.Key,
                            TableDirection));
                    return;
                }
                YEZ.J(CYZ.J(CEZ.J(ams).LineTable, IAX.J(refShapeLine2)),
                    CUJ.J(58940) != 0);

                leftOld = leftOld.Key == 0
                    ? JEZ.J(refShapeLine2)
                    : leftOld;
                rightOld = rightOld.Key == 0
                    ? DEZ.J(refShapeLine2)
                    : rightOld;
                leftPart = leftPart == 0
                    ? VEZ.J(refShapeLine2)
                    : leftPart;
                rightPart = rightPart == 0
                    ? AEZ.J(refShapeLine2)
                    : rightPart;
            }

            // Either side over its threshold triggers the write; the other side's count is passed
            // as it is, and its loop may simply not run.
            if (leftPart > CUJ.J(58944) || rightPart > CUJ.J(58948))
            {
                WH(turn,
                    minCellIndex,
                    leftPart,
                    rightPart,
                    leftOld,
                    rightOld,
                    dirRL);
            }
        }

        /// <summary>
        /// Writes leftOld into the left-key array and rightOld into the right-key array for runs of
        /// leftN and rightN cells from minCell. The index moves by adding one CUJ.J offset when
        /// dirRL is true and subtracting another otherwise. Each key array has a priority
        /// companion, lBF or rBF. A cell is written only when its stored priority is not above
        /// OZZ.J(amt), and then that priority is stored.
        /// </summary>
        private void WH(int turn,
            int minCell,
            ushort leftN,
            ushort rightN,
            Key16 leftOld,
            Key16 rightOld,
            bool dirRL)
        {
            KVV act = PEZ.J(ams);

            NeedleActionId[] actp = act.actp(turn);
            NeedleActionId[] actv = act.actv(turn);

            Key16[] leftKeys = act.DH(turn);
            int[] lBF = act.acuc(turn);

            Key16[] rightKeys = act.JH(turn);
            int[] rBF = act.acud(turn);

            int index = minCell;

            while (leftN > CUJ.J(58972))
            {
                // Cells whose actp and actv both equal one fixed pair of action ids are left
                // alone; any other cell can take the key.
                if (actp[index] !=
                    (NeedleActionId)(byte)CUJ.J(58952) ||
                    actv[index] !=
                    (NeedleActionId)(byte)CUJ.J(58956))
                {
                    // Ties go to the current element: with lBF[index] 5 and OZZ.J(amt) 5 the key
                    // is replaced, with 6 it is kept. The stored priority is then raised or stays
                    // equal, so a later element needs at least the same priority to win.
                    if (lBF[index] <= OZZ.J(amt))
                    {
                        leftKeys[index] = leftOld;
                        lBF[index] = OZZ.J(amt);
                    }
                }
                // No bounds check is made: minCell and the run length must keep index inside the
                // row arrays, or an IndexOutOfRangeException is thrown.
                index = dirRL
                    ? index + CUJ.J(58964)
                    : index - CUJ.J(58960);

                leftN =
                    (ushort)(leftN - CUJ.J(58968));
            }

            // The right run starts again from minCell, not from where the left run ended, so both
            // runs cover the same starting cell.
            index = minCell;

            while (rightN > CUJ.J(58996))
            {
                if (actp[index] !=
                    (NeedleActionId)(byte)CUJ.J(58976) ||
                    actv[index] !=
                    (NeedleActionId)(byte)CUJ.J(58980))
                {
                    // Same tie rule as the left run, using rBF for the priorities.
                    if (rBF[index] <= OZZ.J(amt))
                    {
                        rightKeys[index] = rightOld;
                        rBF[index] = OZZ.J(amt);
                    }
                }
                index = dirRL
                    ? index + CUJ.J(58988)
                    : index - CUJ.J(58984);

                rightN =
                    (ushort)(rightN - CUJ.J(58992));
            }
        }

        /// <summary>
        /// Подсчитывает условные танчики, на которые придется фигура при
        /// наложении. Соответственно меняет свойства фигуры.
        /// </summary>
        /// <param name="side1">Активный край фигуры. Если нет активных краев,
        /// то неактивный.</param>
        public void HH(bool side1)
        {
            // Skips one shape element type. For each row but the last few, it reads the
            // neighbouring row's bottomKey at each removed-edge column minus an offset and at each
            // edge column plus an offset. When WH(key2, ...) resolves a line that passes every
            // check, a MultiSteppingInfo is recorded. After all rows, WH(multiSteppingInfos,
            // side1) applies the records, and depending on its return code every row left in amo
            // is reported as an NMJ evidence message.
            if ((byte)SNZ.J(amt) == CUJ.J(59000))
            {
                return;
            }

            // The list comes from WFZ.J and collects the records of both passes for all rows.
            List<MultiSteppingInfo> multiSteppingInfos =
                WFZ.J();

            for (int rowIndex = amw;
                rowIndex < amx - CUJ.J(59092);
                rowIndex += CUJ.J(59088))
            {
                List<int> removedColEdgesIndexessList =
                    WH(rowIndex).ToList();
                List<int> colEdgesIndexesesList =
                    HH(rowIndex).ToList();

                // modelColorsNum is used only as the row index into amy: the row next to rowIndex
                // whose bottomKey values are examined.
                int modelColorsNum =
                    rowIndex +
                    CUJ.J(59004);
                // i keeps the position inside the list being walked. It advances on every path,
                // and is passed to KQT to pick the paired entry in both lists.
                int i =
                    CUJ.J(59008);

                foreach (int colAdditionalIndex in
                    removedColEdgesIndexessList)
                {
                    // Columns at or below the lower limit are skipped so that colAdditionalIndex
                    // minus the offset stays a usable column of amy.
                    if (colAdditionalIndex <= CUJ.J(59012))
                    {
                        i +=
                            CUJ.J(59044);
                        continue;
                    }

                    int index =
                        colAdditionalIndex -
                        CUJ.J(59016);
                    // A bottomKey of 0 means no edge below this cell, so there is nothing to step.
                    if (amy[modelColorsNum, index]
                            .bottomKey == 0)
                    {
                        i +=
                            CUJ.J(59044);
                        continue;
                    }
                    ushort key2 =
                        amy[modelColorsNum,
                                colAdditionalIndex -
                                CUJ.J(59020)]
                            .bottomKey;
                    // tableKey, r, bottomSide and shapeFlags start from fixed values and are
                    // overwritten by WH(key2, ...) when it succeeds. A false return, an FTZ.J
                    // match, r of 0 or a false bottomSide each skip the record.
                    FKey16 tableKey = IQR.J();
                    ushort r = (ushort)CUJ.J(59024);
                    bool bottomSide = CUJ.J(59028) != 0;
                    ShapeFlags shapeFlags = (ShapeFlags)(ushort)CUJ.J(59032);
                    ITableItemRefShapeLine itemRefShapeLine;
                    if (!WH(key2,
                            ref tableKey,
                            ref shapeFlags,
                            ref r,
                            ref bottomSide,
                            out itemRefShapeLine))
                    {
                        i +=
                            CUJ.J(59044);
                        continue;
                    }
                    if (FTZ.J(itemRefShapeLine))
                    {
                        i +=
                            CUJ.J(59044);
                        continue;
                    }
                    if (r == 0)
                    {
                        i +=
                            CUJ.J(59044);
                        continue;
                    }
                    if (!bottomSide)
                    {
                        i +=
                            CUJ.J(59044);
                        continue;
                    }

                    // The record holds the row, a boolean from CUJ.J, the table key, flags, r, the
                    // resolved line and a value from the state, and the same holds in the second
                    // pass.
                    MultiSteppingInfo mi =
                        OEZ.J();
                    UEZ.J(mi,
                        rowIndex);
                    GEZ.J(mi,
                        CUJ.J(59036) !=
                        0);
                    KEZ.J(mi,
                        tableKey);
                    MEZ.J(mi,
                        shapeFlags);
                    QEZ.J(mi,
                        r);
                    IEZ.J(mi,
                        itemRefShapeLine);
                    SEZ.J(mi,
                        LEZ.J(ams));
                    FEZ.J(mi,
                        KQT.J(
                            removedColEdgesIndexessList,
                            i));
                    EEZ.J(mi,
                        KQT.J(
                            colEdgesIndexesesList,
                            i));
                    ZEZ.J(mi,
                        CUJ.J(59040) !=
                        0);

                    multiSteppingInfos.Add(mi);

                    i +=
                        CUJ.J(59044);
                }

                // i starts over for the second pass, which walks the edge list with the same skip
                // rules.
                i = CUJ.J(59048);

                foreach (int colAdditionalIndex in
                    colEdgesIndexesesList)
                {
                    // The upper limit comes from BEZ.J(ams) and keeps colAdditionalIndex plus the
                    // offset below it.
                    if (colAdditionalIndex >=
                        BEZ.J(ams) -
                        CUJ.J(59052))
                    {
                        i +=
                            CUJ.J(59084);
                        continue;
                    }
                    int index =
                        colAdditionalIndex +
                        CUJ.J(59056);
                    if (amy[modelColorsNum, index]
                            .bottomKey == 0)
                    {
                        i +=
                            CUJ.J(59084);
                        continue;
                    }

                    ushort key2 =
                        amy[modelColorsNum,
                                colAdditionalIndex +
                                CUJ.J(59060)]
                            .bottomKey;
                    FKey16 r1 = IQR.J();
                    ushort r = (ushort)CUJ.J(59064);
                    bool bottomSide = CUJ.J(59068) != 0;
                    ShapeFlags actx = (ShapeFlags)(ushort)CUJ.J(59072);
                    ITableItemRefShapeLine itemRefShapeLine;
                    if (!WH(key2,
                            ref r1,
                            ref actx,
                            ref r,
                            ref bottomSide,
                            out itemRefShapeLine))
                    {
                        i +=
                            CUJ.J(59084);
                        continue;
                    }
                    if (FTZ.J(itemRefShapeLine))
                    {
                        i +=
                            CUJ.J(59084);
                        continue;
                    }
                    if (r == 0)
                    {
                        i +=
                            CUJ.J(59084);
                        continue;
                    }
                    if (!bottomSide)
                    {
                        i +=
                            CUJ.J(59084);
                        continue;
                    }

                    MultiSteppingInfo mi =
                        OEZ.J();
                    UEZ.J(mi,
                        rowIndex);
                    // This pass differs from the first in the bounds test, in reading the column
                    // on the plus side and in the booleans passed to GEZ.J and ZEZ.J.
                    GEZ.J(mi,
                        CUJ.J(59076) !=
                        0);
                    KEZ.J(mi,
                        r1);
                    MEZ.J(mi,
                        actx);
                    QEZ.J(mi,
                        r);
                    IEZ.J(mi,
                        itemRefShapeLine);
                    SEZ.J(mi,
                        LEZ.J(ams));
                    FEZ.J(mi,
                        KQT.J(
                            removedColEdgesIndexessList,
                            i));
                    EEZ.J(mi,
                        KQT.J(
                            colEdgesIndexesesList,
                            i));
                    ZEZ.J(mi,
                        CUJ.J(59080) !=
                        0);

                    multiSteppingInfos.Add(mi);

                    i += CUJ.J(59084);
                }
            }

            // amo is filled during WH(multiSteppingInfos, side1), which clears it first, so only
            // rows from this call are reported; the report runs only when the return code matches
            // CUJ.J(59096).
            if (WH(multiSteppingInfos, side1) == CUJ.J(59096))
            {
                if (amo.Any())
                {
                    foreach (IRowData row in amo)
                    {
                        IHX.J(ams.EvidenceMessages,
                            new NMJ(XEZ.J(row)));
                    }
                }
            }
        }

        /// <summary>
        /// Applies the collected records in two passes, each over the records that one predicate of
        /// bg.ebg accepts. For each record it counts the record's line in lineEdgeCounter. It then
        /// reuses the line's stored widening items to mark cells in the row's acty and actt arrays.
        /// If the line is not a template or has no matching item, it builds new steps instead, with
        /// HH in the first pass and WH in the second. The return value is one code when any row
        /// landed in amo and another otherwise.
        /// </summary>
        private int WH(List<MultiSteppingInfo> multiSteppingInfos,
            bool side)
        {
            EAV counterContext = new EAV();
            // amo is cleared here, so after the call its contents describe only this batch of
            // records.
            amo.Clear();
            counterContext.lineEdgeCounter =
                new Dictionary<Key16, int>();

            var templateSteppingKeys =
                new List<Key16>();

            // Collects the keys of LineTable lines that pass bg.ebg.J; only these lines may have
            // their stored widening items reused below. The predicate delegate is kept in a static
            // field, so it is created once and shared by every call.
            IEnumerator<ITableItemRefShapeLine> enumerator =
                KMX.J(
                    CEZ.J(ams)
                        .LineTable
                        .Where(
                            RasterizeShapeElement.bg.ebh ??
                            (RasterizeShapeElement.bg.ebh =
                                new Func<ITableItemRefShapeLine, bool>(
                                    RasterizeShapeElement.bg.ebg.J))));
            // The enumerator is walked by hand and handed to QUJ.J in finally, so that step runs
            // even if gathering a key throws.
            try
            {
                while (MUJ.J(enumerator))
                {
                    ITableItemRefShapeLine wm =
                        MMX.J(enumerator);

                    STT.J(templateSteppingKeys,
                        IAX.J(wm));
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    QUJ.J(enumerator);
                }
            }
            // act is fetched once; each record picks its row arrays from it by RFZ.J.
            KVV act = PEZ.J(ams);
            IEnumerator<MultiSteppingInfo> enumerator2 =
                KFZ.J(
                    multiSteppingInfos
                        .Where(
                            RasterizeShapeElement.bg.ebi ??
                            (RasterizeShapeElement.bg.ebi =
                                new Func<MultiSteppingInfo, bool>(
                                    RasterizeShapeElement.bg.ebg.J))));
            try
            {
                while (MUJ.J(enumerator2))
                {
                    // stepContext binds the current record and the shared counters together for
                    // the predicate stepContext.J used below.
                    FAV stepContext = new FAV();
                    stepContext.eay = counterContext;
                    stepContext.info = MFZ.J(enumerator2);
                    FKey16 key = QFZ.J(stepContext.info);
                    // When PFZ.J is set, a bit from CUJ.J is OR-ed into the key, so stepped cells
                    // get the key with that bit set.
                    if (PFZ.J(stepContext.info))
                    {
                        GGX.J(ref key,
                            (ushort)(key.Key | CUJ.J(59100)));
                    }

                    // filledCellNum is the span NFZ.J − XFZ.J plus an offset, divided by a
                    // constant with the remainder dropped; when IFZ.J is false, the whole span
                    // plus an offset is used instead. startCell is then that many cells past
                    // XFZ.J.
                    int filledCellNum =
                        (NFZ.J(stepContext.info) - XFZ.J(stepContext.info) +
                         CUJ.J(59104)) /
                        CUJ.J(59108);
                    if (!IFZ.J(stepContext.info))
                    {
                        filledCellNum =
                            NFZ.J(stepContext.info) - XFZ.J(stepContext.info) +
                            CUJ.J(59112);
                    }
                    int startCell =
                        XFZ.J(stepContext.info) +
                        filledCellNum;

                    // lineEdgeCounter counts how many records refer to each line key: the first
                    // record sets a starting value and later ones add to it. Both passes share the
                    // dictionary through counterContext, so the second pass continues the first
                    // pass's counts.
                    if (!LFZ.J(stepContext.eay.lineEdgeCounter,
                            IAX.J(YFZ.J(stepContext.info))))
                    {
                        SFZ.J(stepContext.eay.lineEdgeCounter,
                            IAX.J(YFZ.J(stepContext.info)),
                            CUJ.J(59116));
                    }
                    else
                    {
                        Dictionary<Key16, int> lineEdgeCounter1 =
                            stepContext.eay.lineEdgeCounter;
                        Key16 lineKey =
                            IAX.J(YFZ.J(stepContext.info));
                        int count =
                            FFZ.J(lineEdgeCounter1,
                                lineKey);
                        EFZ.J(lineEdgeCounter1,
                            lineKey,
                            count +
                            CUJ.J(59120));
                    }

                    // A record whose line is not in templateSteppingKeys, or whose line has no
                    // widening item that stepContext.J accepts, gets freshly computed steps and
                    // skips the template path.
                    if (!ZTT.J(templateSteppingKeys,
                            IAX.J(YFZ.J(stepContext.info))))
                    {
                        HH(stepContext.info,
                            stepContext.eay.lineEdgeCounter,
                            filledCellNum,
                            startCell,
                            side);
                        continue;
                    }
                    if (ZFZ.J(System.Linq.Enumerable.ToList(
                                JFZ.J(TMX.J(YFZ.J(stepContext.info)))),
                            new Predicate<IMultiStepWideningItemRef>(
                                stepContext.J)) == null)
                    {
                        HH(stepContext.info,
                            stepContext.eay.lineEdgeCounter,
                            filledCellNum,
                            startCell,
                            side);
                        continue;
                    }

                    // The template path subtracts each item's part from cellIndex, starting at
                    // startCell, so this pass marks cells on the low side of startCell.
                    SAV itemContext = new SAV();
                    itemContext.eaz = stepContext;
                    int cellIndex = startCell;
                    bool flag =
                        (byte)CUJ.J(59124) != 0;
                    FKey16[] actty =
                        act.acty(RFZ.J(itemContext.eaz.info));
                    ShapeFlags[] actt =
                        act.actt(RFZ.J(itemContext.eaz.info));
                    // info1 holds the same record so the item filters itemContext.J and
                    // itemContext.WH can read it.
                    itemContext.info1 = itemContext.eaz.info;

                    using (var enumerator3 =
                        DFZ.J(
                            JFZ.J(TMX.J(YFZ.J(itemContext.eaz.info)))
                                .Where(
                                    itemContext.eba ??
                                    (itemContext.eba =
                                        new Func<IMultiStepWideningItemRef, bool>(
                                            itemContext.J)))))
                    {
                        // If any accepted item has a part of 0, the record's row is added to amo
                        // once and the scan stops; the marking loop below still runs.
                        while (MUJ.J(enumerator3))
                        {
                            if (AFZ.J(VFZ.J(enumerator3)) == 0)
                            {
                                NKT.J(amo,
                                    ICT.J(LHT.J(TFZ.J(ams)),
                                        RFZ.J(itemContext.eaz.info)));
                                break;
                            }
                        }
                    }

                    using (var enumerator3 =
                        DFZ.J(
                            JFZ.J(TMX.J(YFZ.J(itemContext.eaz.info)))
                                .Where(
                                    itemContext.ebb ??
                                    (itemContext.ebb =
                                        new Func<IMultiStepWideningItemRef, bool>(
                                            itemContext.WH)))))
                    {
                        while (MUJ.J(enumerator3))
                        {
                            // With PFZ.J set, each part is scaled by a constant. While flag is
                            // set, one correction is subtracted, and flag is then reassigned from
                            // CUJ.J.
                            int filledCellPartNum =
                                AFZ.J(VFZ.J(enumerator3));
                            if (PFZ.J(itemContext.eaz.info))
                            {
                                filledCellPartNum *= CUJ.J(59128);
                                if (flag)
                                {
                                    filledCellPartNum -= CUJ.J(59132);
                                    flag =
                                        (byte)CUJ.J(59136) != 0;
                                }
                            }
                            cellIndex -=
                                filledCellPartNum;
                            // Cells below the lower limit are skipped, not clamped. cellIndex
                            // keeps moving, so with non-negative parts no later item of this
                            // record is written once the limit is passed.
                            if (cellIndex >= CUJ.J(59140))
                            {
                                // Each reached cell gets the record's key, plus its flags with a
                                // stepping direction set through HFZ.J and an overlap-widening
                                // value set through ZPX.J.
                                actty[cellIndex] = key;
                                actt[cellIndex] =
                                    HFZ.J(CFZ.J(itemContext.eaz.info),
                                        (ShapeSteppingDirection)(byte)CUJ.J(59144));
                                actt[cellIndex] =
                                    ZPX.J(actt[cellIndex],
                                        (ShapeOverlapWidthWidening)(byte)CUJ.J(59148));
                            }
                        }
                    }
                }
            }
            finally
            {
                if (enumerator2 != null)
                {
                    QUJ.J(enumerator2);
                }
            }

            // The second pass reuses enumerator2 for the records that bg.ebg.WH accepts; its setup
            // mirrors the first pass, but it adds parts and marks cells upward from its start.
            enumerator2 =
                KFZ.J(
                    multiSteppingInfos
                        .Where(
                            RasterizeShapeElement.bg.ebj ??
                            (RasterizeShapeElement.bg.ebj =
                                new Func<MultiSteppingInfo, bool>(
                                    RasterizeShapeElement.bg.ebg.WH))));
            try
            {
                while (MUJ.J(enumerator2))
                {
                    LAV stepContext = new LAV();
                    stepContext.ebc = counterContext;
                    stepContext.info = MFZ.J(enumerator2);
                    FKey16 key = QFZ.J(stepContext.info);
                    if (PFZ.J(stepContext.info))
                    {
                        GGX.J(ref key,
                            (ushort)(key.Key | CUJ.J(59152)));
                    }

                    int filledCellNum =
                        (NFZ.J(stepContext.info) -
                         XFZ.J(stepContext.info) +
                         CUJ.J(59156)) /
                        CUJ.J(59160);
                    if (!IFZ.J(stepContext.info))
                    {
                        filledCellNum =
                            NFZ.J(stepContext.info) -
                            XFZ.J(stepContext.info) +
                            CUJ.J(59164);
                    }

                    int startCell =
                        XFZ.J(stepContext.info) +
                        filledCellNum;
                    if (!LFZ.J(stepContext.ebc.lineEdgeCounter,
                            IAX.J(YFZ.J(stepContext.info))))
                    {
                        SFZ.J(stepContext.ebc.lineEdgeCounter,
                            IAX.J(YFZ.J(stepContext.info)),
                            CUJ.J(59168));
                    }
                    else
                    {
                        Dictionary<Key16, int> lineEdgeCounter2 =
                            stepContext.ebc.lineEdgeCounter;
                        Key16 lineKey =
                            IAX.J(YFZ.J(stepContext.info));
                        int count =
                            FFZ.J(lineEdgeCounter2,
                                lineKey);
                        EFZ.J(lineEdgeCounter2,
                            lineKey,
                            count +
                            CUJ.J(59172));
                    }

                    if (!ZTT.J(templateSteppingKeys,
                            IAX.J(YFZ.J(stepContext.info))))
                    {
                        WH(stepContext.info,
                            stepContext.ebc.lineEdgeCounter,
                            filledCellNum,
                            startCell,
                            side);
                        continue;
                    }
                    if (ZFZ.J(System.Linq.Enumerable.ToList(
                                JFZ.J(TMX.J(YFZ.J(stepContext.info)))),
                            new Predicate<IMultiStepWideningItemRef>(
                                stepContext.J)) == null)
                    {
                        WH(stepContext.info,
                            stepContext.ebc.lineEdgeCounter,
                            filledCellNum,
                            startCell,
                            side);
                        continue;
                    }

                    IAV itemContext = new IAV();
                    itemContext.ebd = stepContext;
                    // The walk starts one offset below startCell, or at startCell itself when the
                    // remainder test on NFZ.J − XFZ.J plus an offset matches.
                    int cellIndex =
                        startCell - CUJ.J(59176);
                    if ((NFZ.J(itemContext.ebd.info) -
                         XFZ.J(itemContext.ebd.info) +
                         CUJ.J(59180)) %
                        CUJ.J(59184) ==
                        CUJ.J(59188))
                    {
                        cellIndex = startCell;
                    }
                    bool flag =
                        (byte)CUJ.J(59192) != 0;
                    FKey16[] actty =
                        act.acty(RFZ.J(itemContext.ebd.info));
                    ShapeFlags[] actt =
                        act.actt(RFZ.J(itemContext.ebd.info));
                    itemContext.info1 = itemContext.ebd.info;

                    using (var enumerator4 =
                        DFZ.J(
                            JFZ.J(TMX.J(YFZ.J(itemContext.ebd.info)))
                                .Where(
                                    itemContext.ebe ??
                                    (itemContext.ebe =
                                        new Func<IMultiStepWideningItemRef, bool>(
                                            itemContext.J)))))
                    {
                        while (MUJ.J(enumerator4))
                        {
                            if (AFZ.J(VFZ.J(enumerator4)) == 0)
                            {
                                NKT.J(amo,
                                    ICT.J(LHT.J(TFZ.J(ams)),
                                        RFZ.J(itemContext.ebd.info)));
                                break;
                            }
                        }
                    }

                    // Here parts are added, the correction is also added while flag is set, and
                    // writes stop at the end of actty instead of at a lower limit.
                    using (var enumerator4 =
                        DFZ.J(
                            JFZ.J(TMX.J(YFZ.J(itemContext.ebd.info)))
                                .Where(
                                    itemContext.ebf ??
                                    (itemContext.ebf =
                                        new Func<IMultiStepWideningItemRef, bool>(
                                            itemContext.WH)))))
                    {
                        while (MUJ.J(enumerator4))
                        {
                            int filledCellPartNum =
                                AFZ.J(VFZ.J(enumerator4));
                            if (PFZ.J(itemContext.ebd.info))
                            {
                                filledCellPartNum *= CUJ.J(59196);
                                if (flag)
                                {
                                    filledCellPartNum +=
                                        CUJ.J(59200);
                                    flag =
                                        (byte)CUJ.J(59204) != 0;
                                }
                            }
                            cellIndex +=
                                filledCellPartNum;
                            // Cells at or past actty.Length are skipped; as in the first pass, the
                            // walk goes on, but with non-negative parts it cannot come back into
                            // range.
                            if (cellIndex < actty.Length)
                            {
                                actty[cellIndex] = key;
                                actt[cellIndex] =
                                    HFZ.J(CFZ.J(itemContext.ebd.info),
                                        (ShapeSteppingDirection)(byte)CUJ.J(59208));
                                actt[cellIndex] =
                                    ZPX.J(actt[cellIndex],
                                        (ShapeOverlapWidthWidening)(byte)CUJ.J(59212));
                            }
                        }
                    }
                }
            }
            finally
            {
                if (enumerator2 != null)
                {
                    QUJ.J(enumerator2);
                }
            }
            // HH(bool) compares this code with its own constant to decide whether to report the
            // rows in amo.
            return amo.Any()
                ? CUJ.J(59216)
                : CUJ.J(59220);
        }

        /// <summary>
        /// Builds new stepping for one record. It splits filledCellNum into stepsCount steps, lists
        /// step cells downward from near NFZ.J, and takes a widening item from ASZ.J for the first
        /// step and for each later step entry, setting its width, flags, side and step number. When
        /// side is false, it also marks the matching cells in the row arrays from IBY.J and finally
        /// passes them to OFZ.J; when side is true, only the widening items are set.
        /// </summary>
        private void WH(MultiSteppingInfo multiSteppingInfo,
            Dictionary<Key16, int> lineEdgeCounter,
            int filledCellNum,
            int startCellIndex,
            bool side)
        {
            KVV actstate = PEZ.J(ams);
            List<int> stepCellIndexes =
                new List<int>();
            // actty and flagsRow come from the state's row arrays through IBY.J; every cell write
            // in this method goes to them, and they reach OFZ.J only when side is false.
            FKey16[] actty =
                (FKey16[])IBY.J(actstate.acty(RFZ.J(multiSteppingInfo)));

            ShapeFlags[] flagsRow =
                (ShapeFlags[])IBY.J(actstate.actt(RFZ.J(multiSteppingInfo)));

            // stepsCount is a value read from the line, divided by LCR.J of a constant and the
            // stepping bits of the record's flags; a divisor of 0 would throw
            // DivideByZeroException.
            int stepsCount =
                RPR.J(JWZ.J(YFZ.J(multiSteppingInfo))) /
                LCR.J(CUJ.J(59224),
                    (byte)SPX.J(CFZ.J(multiSteppingInfo)));

            // flag1 tests the remainder of the span NFZ.J − XFZ.J plus an offset; when that
            // remainder is 0, startCellIndex is pulled back by a constant.
            bool flag1 =
                (NFZ.J(multiSteppingInfo) -
                 XFZ.J(multiSteppingInfo) +
                 CUJ.J(59228)) %
                CUJ.J(59232) ==
                0;
            if (flag1)
            {
                startCellIndex -= CUJ.J(59236);
            }

            // Integer division drops the remainder: filledCellNum 7 and stepsCount 3 give
            // stepWidth 2, leaving one cell unassigned, and a stepsCount of 0 throws here. A
            // stepWidth of 0 adds the row to amo, but the method still continues, so the step
            // cells then coincide apart from the PFZ.J correction.
            int stepWidth =
                filledCellNum /
                stepsCount;
            if (stepWidth == 0)
            {
                NKT.J(amo,
                    ICT.J(LHT.J(TFZ.J(ams)),
                        RFZ.J(multiSteppingInfo)));
            }

            // The key gets the same PFZ.J bit as in WH(List, bool), so new stepping and template
            // stepping mark cells with the same key.
            FKey16 key =
                QFZ.J(multiSteppingInfo);

            if (PFZ.J(multiSteppingInfo))
            {
                GGX.J(ref key,
                    (ushort)(key.Key | CUJ.J(59240)));
            }

            // The first step cell lies below NFZ.J by stepWidth divided by a constant, plus
            // another constant. Each later cell is stepWidth lower: with stepWidth 4 the cells go
            // c, c−4, c−8 and so on. A PFZ.J correction stays in cell, so it carries into every
            // later step.
            int cell =
                NFZ.J(multiSteppingInfo) -
                stepWidth / CUJ.J(59244) -
                CUJ.J(59248);

            // One cell is recorded per counted step. stepCellIndexes must end up non-empty,
            // because Last() below throws InvalidOperationException on an empty list.
            while (stepsCount > CUJ.J(59268))
            {
                if (PFZ.J(multiSteppingInfo) &&
                    cell %
                    CUJ.J(59252) ==
                    CUJ.J(59256))
                {
                    cell +=
                        CUJ.J(59260);
                }

                KFY.J(stepCellIndexes,
                    cell);

                cell -=
                    stepWidth;

                stepsCount -=
                    CUJ.J(59264);
            }

            int cellIndex =
                startCellIndex;
            ushort stepNumber =
                (ushort)CUJ.J(59272);
            ITableItemRefShapeLine refShapeLine =
                CYZ.J(CEZ.J(ams).LineTable,
                    IAX.J(YFZ.J(multiSteppingInfo)));
            // A record whose line is missing from LineTable aborts with the exception WVY.J
            // builds; by then nothing has been written to actty or flagsRow.
            if (refShapeLine == null)
            {
                throw WVY.J(HUJ.J(70144));
            }

            IMultiStepWideningItemRef wideningItemRef =
                ASZ.J(TMX.J(refShapeLine));

            // The first item's width runs from startCellIndex to the last recorded step cell, plus
            // a constant, cast to short.
            PSZ.J(wideningItemRef,
                (short)(stepCellIndexes.Last() -
                        startCellIndex +
                        CUJ.J(59276)));

            CSZ.J(wideningItemRef,
                EPX.J(CFZ.J(multiSteppingInfo)));

            // HSZ.J picks which of two MultiStepSide values the item gets.
            WSZ.J(wideningItemRef,
                (MultiStepSide)(HSZ.J(multiSteppingInfo)
                    ? CUJ.J(59284)
                    : CUJ.J(59280)));
            {
                // This block works as a post-increment: the item gets the current stepNumber, and
                // stepNumber then moves on by a constant.
                ushort currentStep = stepNumber;
                stepNumber =
                    (ushort)(currentStep +
                             CUJ.J(59288));
                BFZ.J(wideningItemRef,
                    currentStep);
            }

            // With side false, cellIndex moves by the same width the first item got, and that cell
            // receives the key, the record's flags and a stepping direction; with side true, no
            // cells are touched here or in the loop below.
            if (!side)
            {
                int shift =
                    (short)(stepCellIndexes.Last() -
                            startCellIndex +
                            CUJ.J(59292));
                cellIndex +=
                    shift;

                actty[cellIndex] =
                    key;

                flagsRow[cellIndex] =
                    CFZ.J(multiSteppingInfo);

                flagsRow[cellIndex] =
                    HFZ.J(flagsRow[cellIndex],
                        (ShapeSteppingDirection)(byte)CUJ.J(59296));
            }

            // Later items walk stepCellIndexes backward from near its end, and each takes the gap
            // between two entries as its width. Every item here gets the same stepNumber, the
            // value left after the single advance above.
            for (int index =
                     stepCellIndexes.Count -
                     CUJ.J(59300);
                 index > CUJ.J(59328);
                 index -= CUJ.J(59324))
            {
                IMultiStepWideningItemRef wideningItemRefNext =
                    ASZ.J(TMX.J(refShapeLine));

                PSZ.J(wideningItemRefNext,
                    (short)(KQT.J(stepCellIndexes,
                                index - CUJ.J(59304)) -
                            KQT.J(stepCellIndexes,
                                index)));

                CSZ.J(wideningItemRefNext,
                    EPX.J(CFZ.J(multiSteppingInfo)));

                WSZ.J(wideningItemRefNext,
                    (MultiStepSide)(HSZ.J(multiSteppingInfo)
                        ? CUJ.J(59312)
                        : CUJ.J(59308)));

                BFZ.J(wideningItemRefNext,
                    stepNumber);

                // cellIndex accumulates each gap, so the marked cells lie at startCellIndex plus
                // running sums of the widths; there is no bounds check on actty or flagsRow.
                if (!side)
                {
                    int shift =
                        (short)(KQT.J(stepCellIndexes,
                                    index - CUJ.J(59316)) -
                                KQT.J(stepCellIndexes,
                                    index));
                    cellIndex +=
                        shift;
                    actty[cellIndex] =
                        key;
                    flagsRow[cellIndex] =
                        CFZ.J(multiSteppingInfo);

                    flagsRow[cellIndex] =
                        HFZ.J(flagsRow[cellIndex],
                            (ShapeSteppingDirection)(byte)CUJ.J(59320));
                }
            }

            // Only when side is false are the arrays passed to OFZ.J together with the state's row
            // arrays and their length.
            if (!side)
            {
                OFZ.J(actty,
                    actstate.acty(RFZ.J(multiSteppingInfo)),
                    actty.Length);

                OFZ.J(flagsRow,
                    actstate.actt(RFZ.J(multiSteppingInfo)),
                    flagsRow.Length);
            }
        }
    }
}
