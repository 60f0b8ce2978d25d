/*
 * Rasterizes a tiled pattern element into the per-row grid buffers and declares the helper types
 * this partial class uses while rasterizing shapes. WH reads the element's rows and needle count,
 * rewinds the start row and column so the tile origin lines up, then walks every grid row and
 * column. It copies colours, the action group and stitch lengths, each under its own per-cell
 * priority array. ZAV runs WH for a cell's left or right key, and JAV keeps a movable border
 * column, a floored width and a row cursor for one side of a line. The remaining small classes
 * hold captured state and cached delegates for predicates.
 */
using Lanvemex.Components.Business;
using System;
using System.Collections.Generic;
using System.Linq;

namespace A {
    internal sealed partial class RasterizeShapeElement : Lanvemex.Components.Business.IRasterizeShapeElement
    {
        /// <summary>
        /// Copies the element's stored rows onto the pattern grid, starting at startColumn and
        /// startRow. The element's rows and needles repeat as a tile, so the row and needle indexes
        /// wrap. A target cell is written only inside the shape, only on a non-transparent needle,
        /// and only where the cell's stored priority is not higher than this element's.
        /// </summary>
        private void WH(PatternElementEntry element, int startColumn, int startRow, bool withFadeOut)
        {
            // Declared once, outside the row loop, so the ref fills below can reuse them from row
            // to row. Each holds one element row and is read by needleIndex, so its length must
            // reach needleCount or the column loop's array access throws.
            Lanvemex.Components.Data.PatternData.State.SymbolId[] rowSymbols = default(Lanvemex.Components.Data.PatternData.State.SymbolId[]);
            Lanvemex.Components.Data.PatternData.State.NeedleActionId[] rowFrontActions = default(Lanvemex.Components.Data.PatternData.State.NeedleActionId[]), rowRearActions = default(Lanvemex.Components.Data.PatternData.State.NeedleActionId[]);
            Lanvemex.Components.Data.FKey16[] rowKeKeys = default(Lanvemex.Components.Data.FKey16[]);
            ushort[] rowKeOffsetsX = default(ushort[]), rowKeOffsetsY = default(ushort[]);
            Lanvemex.Components.Data.Key16[] rowFrontColors = default(Lanvemex.Components.Data.Key16[]), rowRearColors = default(Lanvemex.Components.Data.Key16[]), rowFrontStitchLengths = default(Lanvemex.Components.Data.Key16[]), rowRearStitchLengths = default(Lanvemex.Components.Data.Key16[]);
            Lanvemex.Components.Data.PatternData.State.NeedleTransparency[] rowTransparency = default(Lanvemex.Components.Data.PatternData.State.NeedleTransparency[]);
            // Source of the target arrays. Each accessor used in the row loop takes a grid row and
            // returns an array indexed by grid column, and the column loop writes into those
            // arrays.
            KVV buffer = PEZ.J(ams);
            // The element's rows are materialised once, so rows[rowIndex] is a direct index.
            // rowCount and needleCount both come from the same LHT.J(JUZ.J(element)) value and
            // give the tile's height and width.
            Lanvemex.Components.Data.PatternData.State.IRowData[] rows = VET.J(LHT.J(JUZ.J(element))).ToArray();
            // With no rows, rowCount is zero, and the first grid row at or after amw would index
            // an empty array.
            int rowCount = rows.Length;
            int needleCount = UET.J(LHT.J(JUZ.J(element)));
            // A priority of zero is replaced by a fixed default before any comparison. A cell's
            // stored priority can then be compared against it with <=.
            int priority = OZZ.J(amt);
            if (priority == 0)
            {
                priority = CUJ.J(62956);
            }
            // Moves the start back by whole tiles until it lies at or before the grid's first row.
            // This keeps the wrapped rowIndex in step with the real row when the loop begins
            // writing. The guard on rowCount keeps an empty or too-small element from looping
            // forever.
            while (startRow > amw && rowCount > CUJ.J(62964))
            {
                startRow -= rowCount;
                startRow += CUJ.J(62960);
            }
            // The same rewind applied to columns, in steps of the element's needle count.
            while (startColumn > amj.X && needleCount > CUJ.J(62968))
            {
                // Example, assuming the guard passes: with amj.X at 0, startColumn 19 and
                // needleCount 8, the loop visits 19, 11 and 3 and stops at -5. That is a whole
                // number of tiles before 19, so column 19 still meets the same needle as it would
                // without the rewind.
                startColumn -= needleCount;
            }
            // The tile indexes start at the tile origin. The rewinds above make startRow and
            // startColumn line up with that origin.
            ushort rowIndex = (ushort)CUJ.J(62972);
            ushort needleIndex = (ushort)CUJ.J(62976);

            // Rows run from the rewound start up to and including amx. rowIndex advances once per
            // pass whether or not the row is written, so the element row used for a grid row
            // depends only on its distance from startRow.
            for (int row = startRow; row <= amx; row += CUJ.J(63056))
            {
                // Rows before the grid start are still walked, so that rowIndex advances. Nothing
                // is written for them.
                if (row >= amw)
                {
                    // Every array fetched here is indexed by grid column, not by needle. The int
                    // arrays from actq, actx, acuc and acud record, for each cell, the priority of
                    // whichever element last wrote that group, and later elements compare against
                    // them.
                    Lanvemex.Components.Data.PatternData.State.NeedleActionId[] frontActions = buffer.actp(row);
                    Lanvemex.Components.Data.PatternData.State.NeedleActionId[] rearActions = buffer.actv(row);
                    Lanvemex.Components.Data.PatternData.State.SymbolId[] symbols = buffer.acto(row);
                    Lanvemex.Components.Data.Key16[] sourceKeys = buffer.VH(row);
                    Lanvemex.Components.Data.FKey16[] keKeys = buffer.actr(row);
                    ushort[] keOffsetsX = buffer.acts(row);
                    ushort[] keOffsetsY = buffer.actw(row);
                    int[] actionPriorities = buffer.actq(row);
                    Lanvemex.Components.Data.Key16[] frontColors = buffer.PH(row);
                    Lanvemex.Components.Data.Key16[] rearColors = buffer.AH(row);
                    int[] colorPriorities = buffer.actx(row);
                    Lanvemex.Components.Data.Key16[] frontStitchLengths = buffer.DH(row);
                    int[] frontStitchLengthPriorities = buffer.acuc(row);
                    Lanvemex.Components.Data.Key16[] rearStitchLengths = buffer.JH(row);
                    int[] rearStitchLengthPriorities = buffer.acud(row);
                    // The fade-out buffer is fetched only when it is needed. Any use of
                    // fadeOutKeys must stay behind a withFadeOut check.
                    Lanvemex.Components.Data.FKey16[] fadeOutKeys = (withFadeOut) ? buffer.acue(row) : null;
                    // Each call fills the matching row* array through ref from the current element
                    // row. The arrays are reused across rows, and they must be refilled before the
                    // column loop reads them by needleIndex.
                    QLZ.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataSymbolId>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(62980)), ref rowSymbols);
                    GUZ.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFront>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(62984)), ref rowFrontActions);
                    GUZ.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRear>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(62988)), ref rowRearActions);
                    KUZ.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataKeKey>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(62992)), ref rowKeKeys);
                    MUZ.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetX>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(62996)), ref rowKeOffsetsX);
                    MUZ.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataKeOffsetY>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(63000)), ref rowKeOffsetsY);
                    FUX.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexFront>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(63004)), ref rowFrontColors);
                    FUX.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataColorIndexRear>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(63008)), ref rowRearColors);
                    FUX.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataStitchLengthIndexFront>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(63012)), ref rowFrontStitchLengths);
                    FUX.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataStitchLengthIndexRear>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(63016)), ref rowRearStitchLengths);
                    // rowTransparency is filled last but is the first array the column loop reads.
                    // All eleven fills must be finished before that loop starts.
                    QUZ.J(rows[rowIndex].GetOrDefault<Lanvemex.Components.Data.PatternData.State.INeedleDataTransparency>((Lanvemex.Components.Data.PatternData.State.NeedleDataKind)CUJ.J(63020)), ref rowTransparency);

                    // Columns run up to and including amk.X. Each pass advances needleIndex once,
                    // so after needleCount columns the same needle comes round again.
                    for (int column = startColumn; column <= amk.X; column += CUJ.J(63040))
                    {
                        // Columns before the grid start are skipped. needleIndex still advances
                        // below, which keeps the needle tile aligned with the columns.
                        if (column >= CUJ.J(63024))
                        {
                            // Only isInside is read from the grid cell. All writes go into the row
                            // buffers fetched above, at the same column.
                            GVV cell = amy[row, column];
                            // Transparent needles leave the cell untouched in every layer: colour,
                            // action and stitch length.
                            if (cell.isInside && rowTransparency[needleIndex] == 0)
                            {
                                // A colour is written only when the front or the rear key is
                                // non-zero. Both keys are then copied together, so a zero on one
                                // side overwrites the existing value on that side.
                                if (rowFrontColors[needleIndex].Key != 0 || rowRearColors[needleIndex].Key != 0)
                                {
                                    // A tie in priority goes to this element, so a later element
                                    // of equal priority overwrites an earlier one.
                                    if (colorPriorities[column] <= priority)
                                    {
                                        // Front and rear colours, the colour priority and the
                                        // optional fade-out key are written together, so within
                                        // this method a cell's colour layer reflects a single
                                        // element.
                                        frontColors[column] = rowFrontColors[needleIndex];
                                        rearColors[column] = rowRearColors[needleIndex];
                                        // The stored priority is raised to this element's value,
                                        // so a later element needs at least the same priority to
                                        // repaint the colour.
                                        colorPriorities[column] = priority;
                                        if (withFadeOut)
                                        {
                                            // The fade-out key comes from the element, not from
                                            // the needle, so every cell this element colours gets
                                            // the same value. KBJ takes the Key16 by ref and
                                            // yields the FKey16 stored for the column.
                                            Lanvemex.Components.Data.Key16 fadeOutKey = GBJ.J(UBJ.J(JUZ.J(element)));
                                            fadeOutKeys[column] = KBJ.J(ref fadeOutKey);
                                        }
                                    }
                                    else
                                    {
                                        // This assignment changes nothing.
                                        colorPriorities[column] = colorPriorities[column];
                                    }
                                }
                                // Actions, symbols and the Ke keys and offsets are copied as one
                                // group under a single priority. This keeps them consistent with
                                // each other for each cell.
                                if ((byte)rowFrontActions[needleIndex] != CUJ.J(63028) && actionPriorities[column] <= priority)
                                {
                                    // The front action decides whether the group is written. A
                                    // needle whose front action equals the tested constant never
                                    // claims the cell, whatever its rear action, symbol or Ke
                                    // values are.
                                    symbols[column] = rowSymbols[needleIndex];
                                    frontActions[column] = rowFrontActions[needleIndex];
                                    rearActions[column] = rowRearActions[needleIndex];
                                    actionPriorities[column] = priority;
                                    // sourceKeys takes its value from RPT.J() rather than from the
                                    // element row. It is written with the action group under the
                                    // same priority.
                                    sourceKeys[column] = RPT.J();
                                    keKeys[column] = rowKeKeys[needleIndex];
                                    keOffsetsX[column] = rowKeOffsetsX[needleIndex];
                                    keOffsetsY[column] = rowKeOffsetsY[needleIndex];
                                }
                                // Front and rear stitch lengths each have their own priority
                                // array, so one side can be taken over without the other.
                                if (rowFrontStitchLengths[needleIndex].Key != 0 && frontStitchLengthPriorities[column] <= priority)
                                {
                                    // A zero stitch length key skips the write, so it never clears
                                    // a length that an earlier element left in the cell.
                                    frontStitchLengths[column] = rowFrontStitchLengths[needleIndex];
                                    frontStitchLengthPriorities[column] = priority;
                                }
                                if (rowRearStitchLengths[needleIndex].Key != 0 && rearStitchLengthPriorities[column] <= priority)
                                {
                                    rearStitchLengths[column] = rowRearStitchLengths[needleIndex];
                                    rearStitchLengthPriorities[column] = priority;
                                }
                            }
                        }
                        // The needle index wraps at needleCount, which makes the element repeat
                        // across the width.
                        needleIndex = (ushort)(needleIndex + CUJ.J(63032));
                        // The test is >= rather than ==, so a value at or past needleCount is
                        // reset instead of being used as an index on the next column.
                        if (needleIndex >= needleCount)
                        {
                            needleIndex = (ushort)CUJ.J(63036);
                        }
                    }
                }
                // The row index wraps at rowCount. The check is for equality, so it relies on
                // rowIndex starting below rowCount.
                rowIndex = (ushort)(rowIndex + CUJ.J(63044));
                if (rowIndex == rowCount)
                {
                    rowIndex = (ushort)CUJ.J(63048);
                }
                // Every grid row starts again at the first needle of the tile. The column rewind
                // above makes that needle match startColumn.
                needleIndex = (ushort)CUJ.J(63052);
            }
        }
        /// <summary>
        /// For keys above the threshold, the result depends on the looked-up item's type value. At
        /// or below the threshold, a fixed result is returned. CH, PH and AH follow the same
        /// pattern with their own constants.
        /// </summary>
        private bool HH(Lanvemex.Components.Data.Key16 key)
        {
            // Keys at or below the threshold return the fixed result without calling WH(key.Key),
            // so the lookup runs only for keys above it.
            if (key.Key > CUJ.J(63060))
            {
                // The type value from JTZ.J is truncated to a byte before the comparison.
                return (byte)JTZ.J(HEZ.J(WH(key.Key))) == CUJ.J(63064);
            }
            return CUJ.J(63068) != 0;
        }
        private bool CH(Lanvemex.Components.Data.Key16 key)
        {
            // Same shape as HH, with its own threshold and expected type value. HH, CH, PH and AH
            // differ only in their constants.
            if (key.Key > CUJ.J(63072))
            {
                return (byte)JTZ.J(HEZ.J(WH(key.Key))) == CUJ.J(63076);
            }
            return CUJ.J(63080) != 0;
        }
        private bool PH(Lanvemex.Components.Data.Key16 key)
        {
            if (key.Key > CUJ.J(63084))
            {
                return (byte)JTZ.J(HEZ.J(WH(key.Key))) == CUJ.J(63088);
            }
            return CUJ.J(63092) != 0;
        }
        private bool AH(Lanvemex.Components.Data.Key16 key)
        {
            if (key.Key > CUJ.J(63096))
            {
                return (byte)JTZ.J(HEZ.J(WH(key.Key))) == CUJ.J(63100);
            }
            return CUJ.J(63104) != 0;
        }
        /// <summary>
        /// Holds state shared while shape elements are processed. failedKnittingElements gathers
        /// keys, and as a set it ignores duplicates.
        /// </summary>
        private sealed class VAV
        {
            /// <summary>
            /// The field is readonly, so the set created in the constructor is the same instance
            /// for the whole life of the VAV.
            /// </summary>
            public readonly System.Collections.Generic.HashSet<Lanvemex.Components.Data.PatternData.UnionKeyOrId> failedKnittingElements;
            /// <summary>
            /// The constructor sets none of these three, so they hold their type's default until
            /// they are assigned.
            /// </summary>
            public Lanvemex.Components.Data.PatternData.Tables.IDefaultShapeLineValues defaultShapeLineValues;
            public Lanvemex.Components.Data.PatternData.UnionKeyOrId defaultFadeOutKeAssignment;
            public ushort defaultFadeOutWidth;
            public VAV()
            {
                failedKnittingElements = new System.Collections.Generic.HashSet<Lanvemex.Components.Data.PatternData.UnionKeyOrId>();
            }
        }
        /// <summary>
        /// Every value is fixed by the constructor and read only through getters. BorderColumn is
        /// private and is read by the debugger display string. Shapeflags exposes shapeFlags under
        /// a differently cased name.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Pos: {Position}, BorderColumn: {BorderColumn}")]
        private sealed class DAV
        {
            private readonly int position;
            private readonly Lanvemex.Components.Data.FKey16 keKey;
            private readonly int borderColumn;
            private readonly int overlapWidth;
            private readonly Lanvemex.Components.Data.PatternData.ShapeFlags shapeFlags;
            private readonly Lanvemex.Components.Data.Key16 sourceShapeLineKey;
            public DAV(int position, Lanvemex.Components.Data.FKey16 keKey, int borderColumn, int overlapWidth, Lanvemex.Components.Data.PatternData.ShapeFlags shapeFlags, Lanvemex.Components.Data.Key16 sourceShapeLineKey)
            {
                this.position = position;
                this.keKey = keKey;
                this.borderColumn = borderColumn;
                this.overlapWidth = overlapWidth;
                this.shapeFlags = shapeFlags;
                this.sourceShapeLineKey = sourceShapeLineKey;
            }
            public int Position
            {
                get
                {
                    return position;
                }
            }
            public Lanvemex.Components.Data.FKey16 KeKey
            {
                get
                {
                    return keKey;
                }
            }
            private int BorderColumn
            {
                get
                {
                    return borderColumn;
                }
            }
            private int OverlapWidth
            {
                get
                {
                    return overlapWidth;
                }
            }
            public Lanvemex.Components.Data.PatternData.ShapeFlags Shapeflags
            {
                get
                {
                    return shapeFlags;
                }
            }
            public Lanvemex.Components.Data.Key16 SourceShapeLineKey
            {
                get
                {
                    return sourceShapeLineKey;
                }
            }
        }
        /// <summary>
        /// The debugger display reads the width field directly, so it shows the stored width, not
        /// TargetColumn.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Column={BorderColumn}, Width={width}, directionTo={directionTo}")]
        private sealed class JAV
        {
            private readonly FVV line;
            private readonly JDV side;
            private readonly Lanvemex.Components.Data.PatternData.Tables.DirectionType directionTo;
            private ushort width;
            /// <summary>
            /// Holds the row that the next read of NextRow returns.
            /// </summary>
            private ushort nextRow;
            private Lanvemex.Components.Data.PatternData.KnittingElement.IRegionizedKnittingElementData knittingElementData;
            private ushort borderColumn;
            private NeedleActionEntry needleAction;
            /// <summary>
            /// The constructor writes width and nextRow straight to the fields, bypassing the Width
            /// setter's floor. It also sets knittingElementData to null directly, so no row cursor
            /// is computed until KnittingElementData is given a non-null value. NextRow walks that
            /// data's rows, so assign the data first.
            /// </summary>
            public JAV(FVV line, JDV side, ushort column, Lanvemex.Components.Data.PatternData.Tables.DirectionType directionTo)
            {
                this.directionTo = directionTo;
                this.side = side;
                BorderColumn = column;
                width = (ushort)CUJ.J(441080);
                nextRow = (ushort)CUJ.J(441084);
                this.line = line;
                knittingElementData = null;
                NeedleAction = null;
            }
            public Lanvemex.Components.Data.PatternData.Tables.DirectionType Direction
            {
                get
                {
                    return directionTo;
                }
            }
            public bool IsActive
            {
                get
                {
                    // Computed from the line on every read rather than stored, so it follows any
                    // change in the line.
                    return QCHH.J(DMX.J(HEZ.J(line)));
                }
            }
            public FVV Line
            {
                get
                {
                    return line;
                }
            }
            public ushort BorderColumn
            {
                get
                {
                    return borderColumn;
                }
                set
                {
                    borderColumn = value;
                }
            }
            public ushort TargetColumn
            {
                get
                {
                    // With a width of zero or less, the target is the border column itself.
                    // Otherwise the border column is offset by width in the direction of travel.
                    // The result is adjusted by one side's constant and clamped at a lower bound,
                    // so it never wraps below zero as a ushort.
                    if (width > CUJ.J(441000))
                    {
                        int a;
                        if ((byte)directionTo == CUJ.J(441004))
                        {
                            // Example: with BorderColumn 40 and width 5, this branch gives 45
                            // before the side adjustment, and the other branch gives 35 before its
                            // own adjustment.
                            a = BorderColumn + width;
                            if ((byte)side == CUJ.J(441008))
                            {
                                a -= CUJ.J(441012);
                            }
                            return (ushort)(a >= CUJ.J(441016) ? a : CUJ.J(441020));
                        }
                        else
                        {
                            int b = BorderColumn - width;
                            if ((byte)side == CUJ.J(441024))
                            {
                                b += CUJ.J(441028);
                            }
                            return (ushort)(b >= CUJ.J(441032) ? b : CUJ.J(441036));
                        }
                    }
                    else
                    {
                        return BorderColumn;
                    }
                }
            }
            public ushort Width
            {
                get
                {
                    return width;
                }
                set
                {
                    // Values at or below the limit are replaced by a floor value, so a width that
                    // is negative or zero cannot be stored directly.
                    width = (ushort)(value <= CUJ.J(441040) ? CUJ.J(441044) : value);
                }
            }
            public Lanvemex.Components.Data.PatternData.KnittingElement.IRegionizedKnittingElementData KnittingElementData
            {
                get
                {
                    return knittingElementData;
                }
                set
                {
                    // Assigning data with the same key does nothing and leaves the row cursor
                    // where it is. A new element resets the cursor to its first qualifying row. A
                    // null value is stored and the cursor is left unchanged.
                    if (knittingElementData != null && value != null && QMT.J(EFT.J(knittingElementData)).Key == QMT.J(EFT.J(value)).Key)
                    {
                        return;
                    }
                    // The field is assigned before FirstRow runs because FirstRow reads
                    // knittingElementData, not the value passed in.
                    knittingElementData = value;
                    if (value != null)
                    {
                        nextRow = FirstRow();
                    }
                }
            }
            /// <summary>
            /// Reading this property moves the cursor forward, so each read returns a different
            /// row. Debugger watches and repeated reads have side effects.
            /// </summary>
            public ushort NextRow
            {
                get
                {
                    // The value returned is the cursor before the move, so the first read after
                    // new KnittingElementData returns FirstRow's row.
                    ushort a = nextRow;
                    // RowAfter wraps, so repeated reads cycle through the qualifying rows in
                    // order.
                    nextRow = RowAfter(a);
                    return a;
                }
            }
            /// <summary>
            /// Returns the index of the first row that meets the FLT test. If none does, a fallback
            /// constant is returned.
            /// </summary>
            private ushort FirstRow()
            {
                ushort a = (ushort)CUJ.J(441048);
                // The row count and the row sequence are looked up again on each test. ElementAt
                // indexes directly when the sequence is a list, and otherwise it enumerates from
                // the start.
                while (a < QZT.J(VLT.J(knittingElementData)))
                {
                    if (FLT.J(VET.J(VLT.J(knittingElementData)).ElementAt(a)))
                    {
                        return a;
                    }
                    a = (ushort)(a + CUJ.J(441052));
                }
                // The same fallback is returned when the data has no rows at all.
                return (ushort)CUJ.J(441056);
            }
            /// <summary>
            /// Searches forward from the row after this one, then wraps to the start. A single
            /// qualifying row can therefore be returned again. If no row qualifies, the fallback
            /// constant is returned.
            /// </summary>
            private ushort RowAfter(ushort row)
            {
                // The first loop covers only the rows after row. The second restarts at the
                // beginning and runs to the end, so it also covers row itself and every row before
                // it.
                for (int i = row + CUJ.J(441060); i < QZT.J(VLT.J(knittingElementData)); i += CUJ.J(441064))
                {
                    if (FLT.J(VET.J(VLT.J(knittingElementData)).ElementAt(i)))
                    {
                        return (ushort)i;
                    }
                }
                for (int i = CUJ.J(441068); i < QZT.J(VLT.J(knittingElementData)); i += CUJ.J(441072))
                {
                    if (FLT.J(VET.J(VLT.J(knittingElementData)).ElementAt(i)))
                    {
                        return (ushort)i;
                    }
                }
                // Reached only when no row in the data passes FLT, whatever row was passed in.
                return (ushort)CUJ.J(441076);
            }
            public NeedleActionEntry NeedleAction
            {
                get
                {
                    return needleAction;
                }
                set
                {
                    needleAction = value;
                }
            }
            // The readable piece's (RasterizeShape's FlowLine) names of the members above.
            public JDV Horizontal => side;
            public FVV LineReference => line;
            /// <summary>
            /// Column, FadeOutWidth, KnittingData and KnittingElement go through the main
            /// properties, so their setters keep the same rules. FadeOutWidth is floored, and
            /// KnittingData resets the row cursor for new data.
            /// </summary>
            public ushort Column
            {
                get { return BorderColumn; }
                set { BorderColumn = value; }
            }
            public ushort FadeOutWidth
            {
                get { return Width; }
                set { Width = value; }
            }
            public Lanvemex.Components.Data.PatternData.KnittingElement.IRegionizedKnittingElementData KnittingData
            {
                get { return KnittingElementData; }
                set { KnittingElementData = value; }
            }
            public NeedleActionEntry KnittingElement
            {
                get { return NeedleAction; }
                set { NeedleAction = value; }
            }
            // Whether the line's fade-out writes its element's colours too (its fade-out's
            // UseKnittingElementColor).
            public bool IsSetup => line.LineItem.FadeOut.UseKnittingElementColor;
        }
        [System.Diagnostics.DebuggerDisplay("GoreArea: Row={rowData.RowIndex}, RowRange={startIndexOfLine}-{endIndexOfLine}")]
        private struct RAV
        {
            /// <summary>
            /// rowData is the row the ranges refer to. startIndex and endIndex form one index pair
            /// and the ...OfLine fields another. J tests only the line pair.
            /// </summary>
            public Lanvemex.Components.Data.PatternData.State.IRowData rowData;
            public int startIndex;
            public int endIndex;
            public int startIndexOfLine;
            public int endIndexOfLine;
            /// <summary>
            /// First and Last, and their line counterparts, are derived from the stored pairs
            /// through TAR and LCR on each read rather than kept in fields.
            /// </summary>
            public int First
            {
                get
                {
                    return TAR.J(startIndex, endIndex);
                }
            }
            public int Last
            {
                get
                {
                    return LCR.J(startIndex, endIndex);
                }
            }
            public int FirstOfLine
            {
                get
                {
                    return TAR.J(startIndexOfLine, endIndexOfLine);
                }
            }
            public int LastOfLine
            {
                get
                {
                    return LCR.J(startIndexOfLine, endIndexOfLine);
                }
            }
            /// <summary>
            /// Tests the index against the line's range, with both ends included.
            /// </summary>
            public bool J(int index)
            {
                // Indexes below FirstOfLine take the fixed branch without evaluating LastOfLine.
                if (index >= FirstOfLine)
                {
                    return (index > LastOfLine ? 1 : 0) == CUJ.J(441088);
                }
                else
                {
                    return CUJ.J(441092) != 0;
                }
            }
        }
        /// <summary>
        /// Read-only record of a needle span on one row, tagged with a shape line key and a range
        /// main number. bg's TAV overloads each return shapeLineKey from it.
        /// </summary>
        private struct TAV
        {
            public readonly int startNeedle;
            public readonly int endNeedle;
            public readonly int rowIndex;
            public readonly ushort rangeMainNumber;
            public readonly Lanvemex.Components.Data.Key16 shapeLineKey;
            public TAV(Lanvemex.Components.Data.Key16 shapeLineKey, int rowIndex, int startNeedle, int endNeedle, ushort rangeMainNumber)
            {
                this.shapeLineKey = shapeLineKey;
                this.rowIndex = rowIndex;
                this.startNeedle = startNeedle;
                this.endNeedle = endNeedle;
                this.rangeMainNumber = rangeMainNumber;
            }
        }
        /// <summary>
        /// Like TAV, but it carries the range item itself. bg's XAV overloads return either
        /// rangeItem or rowIndex.
        /// </summary>
        private struct XAV
        {
            public readonly int startNeedle;
            public readonly int endNeedle;
            public readonly int rowIndex;
            public readonly Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute rangeItem;
            public readonly Lanvemex.Components.Data.Key16 shapeLineKey;
            public XAV(int rowIndex, int startNeedle, int endNeedle, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute rangeItem, Lanvemex.Components.Data.Key16 shapeLineKey)
            {
                this.rowIndex = rowIndex;
                this.startNeedle = startNeedle;
                this.endNeedle = endNeedle;
                this.rangeItem = rangeItem;
                this.shapeLineKey = shapeLineKey;
            }
        }
        /// <summary>
        /// Captures a column index for a predicate. J compares a with colIndex and maps the outcome
        /// through a constant.
        /// </summary>
        private sealed class NAV
        {
            public int colIndex;
            internal bool J(int a)
            {
                return (a < colIndex ? 1 : 0) == CUJ.J(441096);
            }
        }
        /// <summary>
        /// Captures an index and the owning instance, so WH can be run for the key stored in a grid
        /// cell.
        /// </summary>
        private sealed class ZAV
        {
            public int index;
            public RasterizeShapeElement eax;
            internal void J(int a)
            {
                // J and WH differ only in reading leftKey or rightKey and in their fade-out
                // constant. Both pass index as WH's start column and a as its start row.
                eax.WH(eax.amy[index, a].leftKey, index, a, CUJ.J(441100) != 0);
            }
            internal void WH(int a)
            {
                eax.WH(eax.amy[index, a].rightKey, index, a, CUJ.J(441104) != 0);
            }
        }
        /// <summary>
        /// Holds the shared counter dictionary that the widening predicates in FAV, SAV, LAV and
        /// IAV reach through their links.
        /// </summary>
        private sealed class EAV
        {
            public System.Collections.Generic.Dictionary<Lanvemex.Components.Data.Key16, int> lineEdgeCounter;
        }
        private sealed class FAV
        {
            public Lanvemex.Components.Business.MultiSteppingInfo info;
            public RasterizeShapeElement.EAV eay;
            /// <summary>
            /// Matches a widening item when MCHH of the item equals the count FFZ finds in
            /// lineEdgeCounter under the key taken from info. The dictionary is read on every call,
            /// so changes to it between calls change the outcome.
            /// </summary>
            internal bool J(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef a)
            {
                return MCHH.J(a) == FFZ.J(eay.lineEdgeCounter, IAX.J(YFZ.J(info)));
            }
        }
        private sealed class SAV
        {
            public Lanvemex.Components.Business.MultiSteppingInfo info1;
            public RasterizeShapeElement.FAV eaz;
            public System.Func<Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef, bool> eba;
            public System.Func<Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef, bool> ebb;
            /// <summary>
            /// J and WH are identical. They use info1, not eaz.info, for the lookup key and reach
            /// the dictionary through eaz.eay.
            /// </summary>
            internal bool J(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef a)
            {
                return MCHH.J(a) == FFZ.J(eaz.eay.lineEdgeCounter, IAX.J(YFZ.J(info1)));
            }
            internal bool WH(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef a)
            {
                return MCHH.J(a) == FFZ.J(eaz.eay.lineEdgeCounter, IAX.J(YFZ.J(info1)));
            }
        }
        private sealed class LAV
        {
            public Lanvemex.Components.Business.MultiSteppingInfo info;
            public RasterizeShapeElement.EAV ebc;
            /// <summary>
            /// The same test as FAV.J, reading its own EAV through ebc.
            /// </summary>
            internal bool J(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef a)
            {
                return MCHH.J(a) == FFZ.J(ebc.lineEdgeCounter, IAX.J(YFZ.J(info)));
            }
        }
        private sealed class IAV
        {
            public Lanvemex.Components.Business.MultiSteppingInfo info1;
            public RasterizeShapeElement.LAV ebd;
            public System.Func<Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef, bool> ebe;
            public System.Func<Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef, bool> ebf;
            /// <summary>
            /// As in SAV, both methods use info1 and reach the dictionary through ebd.ebc.
            /// </summary>
            internal bool J(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef a)
            {
                return MCHH.J(a) == FFZ.J(ebd.ebc.lineEdgeCounter, IAX.J(YFZ.J(info1)));
            }
            internal bool WH(Lanvemex.Components.Data.PatternData.Tables.IMultiStepWideningItemRef a)
            {
                return MCHH.J(a) == FFZ.J(ebd.ebc.lineEdgeCounter, IAX.J(YFZ.J(info1)));
            }
        }
        [System.Serializable]
        private sealed class bg
        {
            /// <summary>
            /// Only ebg is set by the static constructor. Every delegate field starts null and
            /// holds a cached delegate once assigned.
            /// </summary>
            public static readonly RasterizeShapeElement.bg ebg;
            public static System.Func<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine, bool> ebh;
            public static System.Func<Lanvemex.Components.Business.MultiSteppingInfo, bool> ebi;
            public static System.Func<Lanvemex.Components.Business.MultiSteppingInfo, bool> ebj;
            public static System.Func<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine, bool> ebk;
            public static System.Func<Lanvemex.Components.Business.MultiSteppingInfo, bool> ebl;
            public static System.Func<Lanvemex.Components.Business.MultiSteppingInfo, bool> ebm;
            public static System.Func<Lanvemex.Components.Data.PatternData.ShapeFlags, bool> ebn;
            public static System.Func<RasterizeShapeElement.DAV, bool> ebo;
            public static System.Action<System.Tuple<Lanvemex.Components.Data.PatternData.State.IRowData, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFrontRw, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRearRw>> ebp;
            public static System.Func<RasterizeShapeElement.TAV, Lanvemex.Components.Data.Key16> ebq;
            public static System.Func<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute, bool> ebr;
            public static System.Func<RasterizeShapeElement.TAV, Lanvemex.Components.Data.Key16> ebs;
            public static System.Func<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute, bool> ebt;
            public static System.Func<RasterizeShapeElement.XAV, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute> ebu;
            public static System.Func<RasterizeShapeElement.XAV, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute> ebv;
            public static System.Func<RasterizeShapeElement.XAV, int> ebw;
            public static System.Func<RasterizeShapeElement.XAV, int> ebx;
            public static System.Func<RasterizeShapeElement.TAV, Lanvemex.Components.Data.Key16> eby;
            public static System.Func<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute, bool> ebz;
            public static System.Func<RasterizeShapeElement.XAV, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute> eca;
            public static System.Func<FVV, bool> ecb;
            public static System.Func<FVV, bool> ecc;
            public static System.Func<RasterizeShapeElement, bool> ecd;
            public static System.Func<FVV, bool> ece;
            public static System.Func<FVV, bool> ecf;
            public static System.Func<FVV, bool> ecg;
            public static System.Func<FVV, bool> ech;
            public static System.Func<RasterizeShapeElement, bool> eci;
            public static System.Func<RasterizeShapeElement, bool> ecj;
            static bg()
            {
                ebg = new RasterizeShapeElement.bg();
            }
            /// <summary>
            /// The names J, WH and HH are overloaded across several parameter types, so the
            /// argument type, not the name, picks the body.
            /// </summary>
            internal bool J(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine a)
            {
                return JFZ.J(TMX.J(a)).Any();
            }
            internal bool J(Lanvemex.Components.Business.MultiSteppingInfo a)
            {
                return HSZ.J(a);
            }
            internal bool WH(Lanvemex.Components.Business.MultiSteppingInfo a)
            {
                // True when HSZ.J(a), taken as 1 or 0, equals the constant. CH for
                // MultiSteppingInfo makes the same test with its own constant.
                return (HSZ.J(a) ? 1 : 0) == CUJ.J(441108);
            }
            internal bool WH(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine a)
            {
                return NSZ.J(NMX.J(a)).Any();
            }
            internal bool HH(Lanvemex.Components.Business.MultiSteppingInfo a)
            {
                return HSZ.J(a);
            }
            internal bool CH(Lanvemex.Components.Business.MultiSteppingInfo a)
            {
                return (HSZ.J(a) ? 1 : 0) == CUJ.J(441112);
            }
            internal bool J(Lanvemex.Components.Data.PatternData.ShapeFlags a)
            {
                return NAWH.J(a);
            }
            /// <summary>
            /// Compares Position with one constant and maps the outcome through a second one.
            /// </summary>
            internal bool J(RasterizeShapeElement.DAV a)
            {
                return (a.Position == CUJ.J(441116) ? 1 : 0) == CUJ.J(441120);
            }
            /// <summary>
            /// Writes the front and rear action data back to the row. Each side is written only
            /// when its own ICX check passes, so one side can be stored without the other.
            /// </summary>
            internal void J(System.Tuple<Lanvemex.Components.Data.PatternData.State.IRowData, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFrontRw, Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRearRw> a)
            {
                Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFrontRw b = JQZ.J(a);
                bool c = ICX.J(b);
                if (c)
                {
                    Lanvemex.Components.Data.PatternData.State.IRowData d = RQZ.J(a);
                    long e = CUJ.J(441124);
                    Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFrontRw f = JQZ.J(a);
                    // The front data is stored on the row under a kind cast from a constant. The
                    // rear branch below does the same with its own constant.
                    YET.J(d, (Lanvemex.Components.Data.PatternData.State.NeedleDataKind)e, f);
                }
                Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRearRw g = GCHH.J(a);
                bool h = ICX.J(g);
                if (h)
                {
                    Lanvemex.Components.Data.PatternData.State.IRowData i = RQZ.J(a);
                    long k = CUJ.J(441128);
                    Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRearRw m = GCHH.J(a);
                    YET.J(i, (Lanvemex.Components.Data.PatternData.State.NeedleDataKind)k, m);
                }
            }
            /// <summary>
            /// The TAV overloads of J, WH and HH all return shapeLineKey, and the XAV overloads of
            /// J, WH and HH all return rangeItem.
            /// </summary>
            internal Lanvemex.Components.Data.Key16 J(RasterizeShapeElement.TAV a)
            {
                return a.shapeLineKey;
            }
            internal bool J(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute a)
            {
                // UCHH.J mapped through a constant. HH for the same type returns UCHH.J unchanged.
                return (UCHH.J(a) ? 1 : 0) == CUJ.J(441132);
            }
            internal Lanvemex.Components.Data.Key16 WH(RasterizeShapeElement.TAV a)
            {
                return a.shapeLineKey;
            }
            internal bool WH(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute a)
            {
                return (UCHH.J(a) ? 1 : 0) == CUJ.J(441136);
            }
            internal Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute J(RasterizeShapeElement.XAV a)
            {
                return a.rangeItem;
            }
            internal Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute WH(RasterizeShapeElement.XAV a)
            {
                return a.rangeItem;
            }
            /// <summary>
            /// aczd and acze both return rowIndex.
            /// </summary>
            internal int aczd(RasterizeShapeElement.XAV a)
            {
                return a.rowIndex;
            }
            internal int acze(RasterizeShapeElement.XAV a)
            {
                return a.rowIndex;
            }
            internal Lanvemex.Components.Data.Key16 HH(RasterizeShapeElement.TAV a)
            {
                return a.shapeLineKey;
            }
            internal bool HH(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute a)
            {
                return UCHH.J(a);
            }
            internal Lanvemex.Components.Data.PatternData.Tables.ITableItemRefRangeAttribute HH(RasterizeShapeElement.XAV a)
            {
                return a.rangeItem;
            }
            internal bool J(FVV a)
            {
                // The uint casts make the comparison unsigned, so if Width is a signed value, a
                // negative one compares as a large number.
                return (uint)a.Width > (uint)CUJ.J(441140);
            }
            internal bool WH(FVV a)
            {
                return (uint)a.Width > (uint)CUJ.J(441144);
            }
            internal bool J(RasterizeShapeElement a)
            {
                // J, WH and HH for RasterizeShapeElement all return the same get_PH result.
                return a.get_PH();
            }
            internal bool HH(FVV a)
            {
                // HH, CH and PH for FVV test Height, and J, WH and AH test Width, each against its
                // own constant.
                return (uint)a.Height > (uint)CUJ.J(441148);
            }
            internal bool CH(FVV a)
            {
                return (uint)a.Height > (uint)CUJ.J(441152);
            }
            internal bool PH(FVV a)
            {
                return (uint)a.Height > (uint)CUJ.J(441156);
            }
            internal bool AH(FVV a)
            {
                return (uint)a.Width > (uint)CUJ.J(441160);
            }
            internal bool WH(RasterizeShapeElement a)
            {
                return a.get_PH();
            }
            internal bool HH(RasterizeShapeElement a)
            {
                return a.get_PH();
            }
        }
        private sealed class QAV
        {
            /// <summary>
            /// Counter dictionary for the narrowing predicates, in the role EAV plays for widening.
            /// </summary>
            public System.Collections.Generic.Dictionary<Lanvemex.Components.Data.Key16, int> lineEdgeCounter;
        }
        private sealed class MAV
        {
            public Lanvemex.Components.Business.MultiSteppingInfo info;
            public RasterizeShapeElement.QAV eck;
            internal bool J(Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef a)
            {
                // Matches a narrowing item when OCHH of the item equals the count FFZ finds in
                // eck.lineEdgeCounter under info's key.
                return OCHH.J(a) == FFZ.J(eck.lineEdgeCounter, IAX.J(YFZ.J(info)));
            }
        }
        private sealed partial class KAV
        {
            /// <summary>
            /// Holds a second MultiSteppingInfo, a link to the MAV whose dictionary it reads, and
            /// two delegate slots typed for narrowing items.
            /// </summary>
            public Lanvemex.Components.Business.MultiSteppingInfo info1;
            public RasterizeShapeElement.MAV ecl;
            public System.Func<Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef, bool> ecm;
            public System.Func<Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef, bool> ecn;
        }
    }
}
