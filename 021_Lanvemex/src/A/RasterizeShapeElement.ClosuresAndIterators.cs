/*
 * Nested helper types for RasterizeShapeElement: small predicate holders, two painters that write
 * one cell of a KVV form per call, and three lazy sequences. Every predicate compares its argument
 * with a value stored in its own fields, and KAV, GAV and UAV read lineEdgeCounter through their
 * object references each time they are called. OAV and BAV write needle actions, symbols, keys and
 * values, or colors, into the per-row arrays of a KVV form. Both are guarded by z-indices, so a
 * cell keeps the data of the highest z-index painted into it. WVV and HVV scan one column of the
 * owner's amy grid for entries with a nonzero left or right key, and ZVV yields owner.amu.J and
 * then owner.amv.J as one sequence. The public fields of each sequence must be set before
 * GetEnumerator is called, because the column is copied at that point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
    /// <summary>
    /// Represents a supporting class for rasterizing a shape element.
    /// This class contains all relevant data for row based rasterize logic.
    /// </summary>
    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        private sealed partial class KAV
        {
            /// <summary>
            /// J and WH compute the same comparison between the item's value from OCHH.J and a
            /// value derived from the current lineEdgeCounter and info1, so either may be passed
            /// where a predicate is needed.
            /// </summary>
            internal bool J(IMultiStepNarrowingItemRef item) => OCHH.J(item) == FFZ.J(ecl.eck.lineEdgeCounter, IAX.J(YFZ.J(info1)));

            internal bool WH(IMultiStepNarrowingItemRef item) => OCHH.J(item) == FFZ.J(ecl.eck.lineEdgeCounter, IAX.J(YFZ.J(info1)));
        }

        /// <summary>
        /// Holds one MultiSteppingInfo and a QAV reference, and matches items against them. UAV
        /// reaches the lineEdgeCounter of QAV through this object.
        /// </summary>
        private sealed class GAV
        {
            public MultiSteppingInfo info;
            public RasterizeShapeElement.QAV eco;

            /// <summary>
            /// lineEdgeCounter is read through eco at call time, not when this object is filled, so
            /// a later change to the counter changes what J matches.
            /// </summary>
            internal bool J(IMultiStepNarrowingItemRef item) => OCHH.J(item) == FFZ.J(eco.lineEdgeCounter, IAX.J(YFZ.J(info)));
        }

        private sealed class UAV
        {
            /// <summary>
            /// Pairs its own info1 with a GAV reference. Its predicates therefore use GAV's QAV
            /// counter but this object's stepping info.
            /// </summary>
            public MultiSteppingInfo info1;
            public RasterizeShapeElement.GAV ecp;
            public Func<IMultiStepNarrowingItemRef, bool> ecq;
            public Func<IMultiStepNarrowingItemRef, bool> ecr;

            /// <summary>
            /// The counter is read through two references, ecp.eco, so both must be set before J or
            /// WH runs. Both methods return the same result for the same item.
            /// </summary>
            internal bool J(IMultiStepNarrowingItemRef item) => OCHH.J(item) == FFZ.J(ecp.eco.lineEdgeCounter, IAX.J(YFZ.J(info1)));

            internal bool WH(IMultiStepNarrowingItemRef item) => OCHH.J(item) == FFZ.J(ecp.eco.lineEdgeCounter, IAX.J(YFZ.J(info1)));
        }

        /// <summary>
        /// Paints single cells of a KVV form for one shape at a fixed zIndex. J and WH fill the
        /// needle layer, and HH fills the color layer, which has its own z-index array.
        /// </summary>
        private sealed class OAV
        {
            public KVV form;
            public int zIndex;
            public RasterizeShapeElement ecs;
            public NeedleActionIds na;
            public FKey16 keKey;
            public IRowData keRow;
            public Key16 colorKey;

            /// <summary>
            /// Writes needle-action data for the shape into cell (row, column) of every needle
            /// array of the row, including keys. The z-index is stored last.
            /// </summary>
            internal void J(int row, int column)
            {
                int[] zIndices = this.form.actq(row);
                // A strictly lower zIndex leaves the cell untouched, while an equal one overwrites
                // it. For example, with 3 stored, zIndex 2 returns here and zIndex 3 repaints.
                if (this.zIndex < zIndices[column])
                    return;
                NeedleActionId[] frontActions = this.form.actp(row);
                NeedleActionId[] rearActions = this.form.actv(row);
                SymbolId[] symbols = this.form.acto(row);
                Key16[] keys = this.form.VH(row);
                FKey16[] fKeys = this.form.actr(row);
                ushort[] primaryValues = this.form.acts(row);
                ushort[] secondaryValues = this.form.actw(row);
                // The actions come from na only when LEZ.J(ecs.ams) is false or the column is a
                // multiple of the looked-up step. Other columns get fixed action values instead.
                if (!LEZ.J(this.ecs.ams) || column % CUJ.J(441164) == 0)
                {
                    frontActions[column] = PBO.J(this.na);
                    rearActions[column] = CBO.J(this.na);
                }
                else
                {
                    frontActions[column] = (NeedleActionId) (byte) CUJ.J(441168);
                    rearActions[column] = (NeedleActionId) (byte) CUJ.J(441172);
                }
                symbols[column] = (SymbolId) (ushort) CUJ.J(441176);
                fKeys[column] = IQR.J();
                keys[column] = RPT.J();
                secondaryValues[column] = primaryValues[column] = (ushort) CUJ.J(441180);
                // Recording zIndex marks the cell as owned, so a later paint with a lower zIndex
                // is skipped by the check above.
                zIndices[column] = this.zIndex;
            }

            /// <summary>
            /// Paints cell (row, column) with fixed front and rear actions and this shape's keKey.
            /// The symbol is looked up in keRow.
            /// </summary>
            internal void WH(int row, int column)
            {
                int[] zIndices = this.form.actq(row);
                if (this.zIndex < zIndices[column])
                    return;
                NeedleActionId[] frontActions = this.form.actp(row);
                NeedleActionId[] rearActions = this.form.actv(row);
                SymbolId[] symbols = this.form.acto(row);
                Key16[] keys = this.form.VH(row);
                FKey16[] fKeys = this.form.actr(row);
                ushort[] primaryValues = this.form.acts(row);
                ushort[] secondaryValues = this.form.actw(row);
                frontActions[column] = (NeedleActionId) (byte) CUJ.J(441184);
                rearActions[column] = (NeedleActionId) (byte) CUJ.J(441188);
                fKeys[column] = this.keKey;
                zIndices[column] = this.zIndex;
                keys[column] = RPT.J();
                // On the same column condition as in J, primary and secondary values get one
                // shared value. Otherwise they get two separate looked-up values.
                if (!LEZ.J(this.ecs.ams) || column % CUJ.J(441192) == 0)
                {
                    // The symbol comes from keRow by a needle data kind and is passed through
                    // HLT.J together with a second looked-up value. The kind and that value differ
                    // between the two branches.
                    symbols[column] = HLT.J(this.keRow.GetOrDefault<INeedleDataSymbolId>((NeedleDataKind) (long) CUJ.J(441196)), CUJ.J(441200));
                    secondaryValues[column] = primaryValues[column] = (ushort) CUJ.J(441204);
                }
                else
                {
                    symbols[column] = HLT.J(this.keRow.GetOrDefault<INeedleDataSymbolId>((NeedleDataKind) (long) CUJ.J(441208)), CUJ.J(441212));
                    primaryValues[column] = (ushort) CUJ.J(441216);
                    secondaryValues[column] = (ushort) CUJ.J(441220);
                }
            }

            /// <summary>
            /// Fills both color arrays of the cell with colorKey. It is guarded by actx, the color
            /// z-index array, so color and needle layers are overwritten independently.
            /// </summary>
            internal void HH(int row, int column)
            {
                int[] zIndices = this.form.actx(row);
                if (this.zIndex < zIndices[column])
                    return;
                Key16[] firstColors = this.form.PH(row);
                Key16[] secondColors = this.form.AH(row);
                firstColors[column] = secondColors[column] = this.colorKey;
                zIndices[column] = this.zIndex;
            }
        }

        /// <summary>
        /// Same painter as OAV over the same form arrays, except that J and WH never write the
        /// Key16 array returned by VH. Cells painted through BAV keep whatever keys they had.
        /// </summary>
        private sealed class BAV
        {
            public KVV form;
            public int zIndex;
            public RasterizeShapeElement ect;
            public NeedleActionIds na;
            public FKey16 keKey;
            public IRowData keRow;
            public Key16 colorKey;

            /// <summary>
            /// Needle-layer paint like OAV.J without the keys array: same z-index guard, same
            /// column condition on ect.ams, and the z-index stored last.
            /// </summary>
            internal void J(int row, int column)
            {
                int[] zIndices = this.form.actq(row);
                if (this.zIndex < zIndices[column])
                    return;
                NeedleActionId[] frontActions = this.form.actp(row);
                NeedleActionId[] rearActions = this.form.actv(row);
                SymbolId[] symbols = this.form.acto(row);
                FKey16[] fKeys = this.form.actr(row);
                ushort[] primaryValues = this.form.acts(row);
                ushort[] secondaryValues = this.form.actw(row);
                if (!LEZ.J(this.ect.ams) || column % CUJ.J(441224) == 0)
                {
                    frontActions[column] = PBO.J(this.na);
                    rearActions[column] = CBO.J(this.na);
                }
                else
                {
                    frontActions[column] = (NeedleActionId) (byte) CUJ.J(441228);
                    rearActions[column] = (NeedleActionId) (byte) CUJ.J(441232);
                }
                symbols[column] = (SymbolId) (ushort) CUJ.J(441236);
                fKeys[column] = IQR.J();
                secondaryValues[column] = primaryValues[column] = (ushort) CUJ.J(441240);
                zIndices[column] = this.zIndex;
            }

            /// <summary>
            /// Like OAV.WH without the keys write. zIndex is stored before the symbol branch, which
            /// has no effect on the result because the branch does not read it.
            /// </summary>
            internal void WH(int row, int column)
            {
                int[] zIndices = this.form.actq(row);
                if (this.zIndex < zIndices[column])
                    return;
                NeedleActionId[] frontActions = this.form.actp(row);
                NeedleActionId[] rearActions = this.form.actv(row);
                SymbolId[] symbols = this.form.acto(row);
                FKey16[] fKeys = this.form.actr(row);
                ushort[] primaryValues = this.form.acts(row);
                ushort[] secondaryValues = this.form.actw(row);
                frontActions[column] = (NeedleActionId) (byte) CUJ.J(441244);
                rearActions[column] = (NeedleActionId) (byte) CUJ.J(441248);
                fKeys[column] = this.keKey;
                zIndices[column] = this.zIndex;
                if (!LEZ.J(this.ect.ams) || column % CUJ.J(441252) == 0)
                {
                    symbols[column] = HLT.J(this.keRow.GetOrDefault<INeedleDataSymbolId>((NeedleDataKind) (long) CUJ.J(441256)), CUJ.J(441260));
                    secondaryValues[column] = primaryValues[column] = (ushort) CUJ.J(441264);
                }
                else
                {
                    symbols[column] = HLT.J(this.keRow.GetOrDefault<INeedleDataSymbolId>((NeedleDataKind) (long) CUJ.J(441268)), CUJ.J(441272));
                    primaryValues[column] = (ushort) CUJ.J(441276);
                    secondaryValues[column] = (ushort) CUJ.J(441280);
                }
            }

            /// <summary>
            /// Color-layer paint guarded by actx, identical in effect to OAV.HH.
            /// </summary>
            internal void HH(int row, int column)
            {
                int[] zIndices = this.form.actx(row);
                if (this.zIndex < zIndices[column])
                    return;
                Key16[] firstColors = this.form.PH(row);
                Key16[] secondColors = this.form.AH(row);
                firstColors[column] = secondColors[column] = this.colorKey;
                zIndices[column] = this.zIndex;
            }
        }

        private enum YAV
        {
            LastKnittingRowArea,
            AdditionalAddedLine,
        }

        /// <summary>
        /// Lazy sequence of the row indexes in one column of ecw.amy whose leftKey is nonzero, in
        /// ascending scan order. Set ecw and ecx before enumerating.
        /// </summary>
        private sealed class WVV : IEnumerable<int>, IEnumerable, IEnumerator<int>, IDisposable, IEnumerator
        {
            private int state;
            private int current;
            private int initialThreadId;
            public RasterizeShapeElement ecw;
            private int column;
            /// <summary>
            /// Column requested by the caller. GetEnumerator copies it into column, and only column
            /// is read during iteration.
            /// </summary>
            public int ecx;
            private int index;

            [DebuggerHidden]
            public WVV(int initialState)
            {
              state = initialState;
              initialThreadId = SGWH.J();
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }

            /// <summary>
            /// A state of 0 starts the scan at a looked-up start index. The resume state advances
            /// past the index yielded last time, and any other state ends at once without touching
            /// the grid.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
              RasterizeShapeElement owner = ecw;
              if (state == 0)
              {
                state = CUJ.J(441292);
                index = CUJ.J(441296);
              }
              else if (state == CUJ.J(441284))
              {
                state = CUJ.J(441308);
                index += CUJ.J(441312);
              }
              else
                return CUJ.J(441288) != 0;
              // The bound BEZ.J(owner.ams) is evaluated again on each pass, so the scan follows
              // the owner's current value. A bound at or below the start index yields nothing.
              while (index < BEZ.J(owner.ams))
              {
                // Entries whose leftKey is zero are stepped over. The first nonzero one is stored
                // in current and the method returns so that the caller can read it.
                if (owner.amy[column, index].leftKey != 0)
                {
                  current = index;
                  state = CUJ.J(441300);
                  return CUJ.J(441304) != 0;
                }
                index += CUJ.J(441312);
              }
              return CUJ.J(441316) != 0;
            }

            int IEnumerator<int>.Current
            {
              [DebuggerHidden] get
              {
                return current;
              }
            }

            /// <summary>
            /// Restarting is not supported: Reset always throws the exception built by UHX.J().
            /// </summary>
            [DebuggerHidden]
            void IEnumerator.Reset()
            {
              throw UHX.J();
            }

            object IEnumerator.Current
            {
              [DebuggerHidden] get
              {
                return current;
              }
            }

            /// <summary>
            /// An object built with state -2 is handed out itself once, and only while SGWH.J()
            /// still returns the value seen at construction. In every other case a fresh object in
            /// state 0 sharing the same owner is returned.
            /// </summary>
            [DebuggerHidden]
            IEnumerator<int> IEnumerable<int>.GetEnumerator()
            {
              RasterizeShapeElement.WVV enumerator;
              if (state == -2 && initialThreadId == SGWH.J())
              {
                state = 0;
                enumerator = this;
              }
              else
                enumerator = new RasterizeShapeElement.WVV(0)
                {
                  ecw = ecw
                };
              // The column is copied here on both paths, so changing ecx afterwards does not
              // affect a scan already handed out.
              enumerator.column = ecx;
              return enumerator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
              return ((IEnumerable<int>) this).GetEnumerator();
            }
        }

        /// <summary>
        /// Same scan as WVV over a column of edb.amy, but it yields indexes whose rightKey is
        /// nonzero. edb and edc must be set before enumerating.
        /// </summary>
        private sealed class HVV : IEnumerable<int>, IEnumerable, IEnumerator<int>, IDisposable, IEnumerator
        {
            private int state;
            private int current;
            private int initialThreadId;
            public RasterizeShapeElement edb;
            private int column;
            public int edc;
            private int index;

            [DebuggerHidden]
            public HVV(int initialState)
            {
              state = initialState;
              initialThreadId = SGWH.J();
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }

            bool IEnumerator.MoveNext()
            {
              RasterizeShapeElement owner = edb;
              if (state == 0)
              {
                state = CUJ.J(441340);
                index = CUJ.J(441344);
              }
              else if (state == CUJ.J(441332))
              {
                state = CUJ.J(441356);
                index += CUJ.J(441360);
              }
              else
                return CUJ.J(441336) != 0;
              while (index < BEZ.J(owner.ams))
              {
                // Only rightKey is tested. Entries with a leftKey alone are skipped here, whereas
                // WVV would yield them.
                if (owner.amy[column, index].rightKey != 0)
                {
                  current = index;
                  state = CUJ.J(441348);
                  return CUJ.J(441352) != 0;
                }
                index += CUJ.J(441360);
              }
              return CUJ.J(441364) != 0;
            }

            int IEnumerator<int>.Current
            {
              [DebuggerHidden] get
              {
                return current;
              }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
              throw UHX.J();
            }

            object IEnumerator.Current
            {
              [DebuggerHidden] get
              {
                return current;
              }
            }

            [DebuggerHidden]
            IEnumerator<int> IEnumerable<int>.GetEnumerator()
            {
              RasterizeShapeElement.HVV enumerator;
              if (state == -2 && initialThreadId == SGWH.J())
              {
                state = 0;
                enumerator = this;
              }
              else
                enumerator = new RasterizeShapeElement.HVV(0)
                {
                  edb = edb
                };
              enumerator.column = edc;
              return enumerator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
              return ((IEnumerable<int>) this).GetEnumerator();
            }
        }

        /// <summary>
        /// All four methods test column &lt; leftColumn, strictly. With leftColumn 5, column 4
        /// matches and column 5 does not.
        /// </summary>
        private sealed class CVV
        {
            public int leftColumn;

            internal bool J(int column) => column < this.leftColumn;

            internal bool WH(int column) => column < this.leftColumn;

            internal bool HH(int column) => column < this.leftColumn;

            internal bool CH(int column) => column < this.leftColumn;
        }

        /// <summary>
        /// J and WH match columns strictly right of correspondingLeftColumn, and HH and CH match
        /// columns strictly left of it. With 5 stored, column 6 passes J, column 4 passes HH, and
        /// column 5 passes none.
        /// </summary>
        private sealed class PVV
        {
            public int correspondingLeftColumn;

            internal bool J(int column) => column > this.correspondingLeftColumn;

            internal bool WH(int column) => column > this.correspondingLeftColumn;

            internal bool HH(int column) => column < this.correspondingLeftColumn;

            internal bool CH(int column) => column < this.correspondingLeftColumn;
        }

        /// <summary>
        /// J and WH match columns strictly below rightColumn, and HH and CH match columns strictly
        /// above it. The column equal to rightColumn passes none of them.
        /// </summary>
        private sealed class AVV
        {
            public int rightColumn;

            internal bool J(int column) => column < this.rightColumn;

            internal bool WH(int column) => column < this.rightColumn;

            internal bool HH(int column) => column > this.rightColumn;

            internal bool CH(int column) => column > this.rightColumn;
        }

        /// <summary>
        /// Same tests as PVV: J and WH check column &gt; correspondingLeftColumn, and HH and CH
        /// check column &lt; correspondingLeftColumn.
        /// </summary>
        private sealed class VVV
        {
            public int correspondingLeftColumn;

            internal bool J(int column) => column > this.correspondingLeftColumn;

            internal bool WH(int column) => column > this.correspondingLeftColumn;

            internal bool HH(int column) => column < this.correspondingLeftColumn;

            internal bool CH(int column) => column < this.correspondingLeftColumn;
        }

        private sealed class DVV
        {
            public INeedleDataShapeLineKeyLeft needleShapeLeft;
            public int endIndex;

            /// <summary>
            /// BST.J(needleShapeLeft, endIndex) is evaluated on every call. Keys are compared by
            /// their Key values only.
            /// </summary>
            internal bool J(Key16 key) => key.Key == BST.J(this.needleShapeLeft, this.endIndex).Key;
        }

        private sealed class JVV
        {
            public INeedleDataShapeLineKeyRight needleShapeRight;
            public int endIndex;

            /// <summary>
            /// The right-side counterpart of DVV. The key is compared with the Key of
            /// BST.J(needleShapeRight, endIndex), recomputed on each call.
            /// </summary>
            internal bool J(Key16 key) => key.Key == BST.J(this.needleShapeRight, this.endIndex).Key;
        }

        /// <summary>
        /// For each row tuple, stores a looked-up needle action at position x through RET.J, once
        /// for JQZ.J(rowActions) and once for GCHH.J(rowActions).
        /// </summary>
        private sealed class YVV
        {
            public int x;

            internal void J(Tuple<IRowData, INeedleDataNeedleActionFrontRw, INeedleDataNeedleActionRearRw> rowActions)
            {
                RET.J(JQZ.J(rowActions), this.x, (NeedleActionId) (byte) CUJ.J(441380));
                RET.J(GCHH.J(rowActions), this.x, (NeedleActionId) (byte) CUJ.J(441384));
            }
        }

        private sealed class RVV
        {
            public int colIndex;

            /// <summary>
            /// Compares the less-than result, as 1 or 0, with a looked-up value. The predicate
            /// therefore means either column &lt; colIndex or its negation, depending on that
            /// value.
            /// </summary>
            internal bool J(int column) => (column < this.colIndex ? 1 : 0) == CUJ.J(441388);
        }

        private sealed class TVV
        {
            public int colIndex;

            /// <summary>
            /// Same pattern as RVV with column &gt; colIndex. The looked-up value decides whether
            /// matching columns are those above colIndex or the rest.
            /// </summary>
            internal bool J(int column) => (column > this.colIndex ? 1 : 0) == CUJ.J(441392);
        }

        private sealed class XVV
        {
            public ITableRefShapeLine lineTable;

            /// <summary>
            /// Maps a key to its line item in lineTable through CYZ.J, so a sequence of keys can be
            /// projected onto table items.
            /// </summary>
            internal ITableItemRefShapeLine J(Key16 key) => CYZ.J(this.lineTable, key);
        }

        private sealed class NVV
        {
            public Key16 mainKey;
            public Func<FVV, bool> ede;
            public Func<FVV, bool> edf;
            public Func<FVV, bool> edg;
            public Func<FVV, bool> edh;

            /// <summary>
            /// J, WH, HH and CH are the same test: whether item.WH has the same Key as mainKey.
            /// </summary>
            internal bool J(FVV item) => item.WH.Key == this.mainKey.Key;

            internal bool WH(FVV item) => item.WH.Key == this.mainKey.Key;

            internal bool HH(FVV item) => item.WH.Key == this.mainKey.Key;

            internal bool CH(FVV item) => item.WH.Key == this.mainKey.Key;
        }

        /// <summary>
        /// Lazy concatenation of owner.amu.J followed by owner.amv.J. A null owner field skips its
        /// part, and each inner enumerator is disposed as soon as it runs out.
        /// </summary>
        private sealed class ZVV : IEnumerable<FVV>, IEnumerable, IEnumerator<FVV>, IDisposable, IEnumerator
        {
            private int state;
            private FVV current;
            private int initialThreadId;
            public RasterizeShapeElement edk;
            private IEnumerator<FVV> innerEnumerator;

            [DebuggerHidden]
            public ZVV(int initialState)
            {
              state = initialState;
              initialThreadId = SGWH.J();
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
              // The state offset from a looked-up base tells which inner enumerator is open. The
              // matching Dispose helper runs in a finally block, so the inner enumerator is
              // released even if the state bookkeeping throws.
              switch (state - CUJ.J(441396))
              {
                case 1:
                case 5:
                  try
                  {
                  }
                  finally
                  {
                    this.DisposeFirstSource();
                  }
                  break;
                case 0:
                case 6:
                  try
                  {
                  }
                  finally
                  {
                    this.DisposeSecondSource();
                  }
                  break;
              }
            }

            /// <summary>
            /// Case 0 opens the first source, case 1 resumes it, and case 2 resumes the second
            /// source. Any other state finishes without reading either source.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
              // Each return sets completed first. The finally block therefore disposes only when
              // an exception leaves MoveNext.
              bool completed = false;
              try
              {
                RasterizeShapeElement owner = this.edk;
                bool resumeFirst = false;
                bool resumeSecond = false;
                switch (this.state)
                {
                  case 0:
                    this.state = CUJ.J(441404);
                    // When amu is null, neither resume flag is set, and control falls through to
                    // opening the second source.
                    if (owner.amu != null)
                    {
                      IEnumerable<FVV> firstSource = owner.amu.J;
                      this.innerEnumerator = DGZ.J(firstSource);
                      this.state = CUJ.J(441408);
                      resumeFirst = true;
                    }
                    break;
                  case 1:
                    this.state = CUJ.J(441420);
                    resumeFirst = true;
                    break;
                  case 2:
                    this.state = CUJ.J(441436);
                    resumeSecond = true;
                    break;
                  default:
                    completed = true;
                    return CUJ.J(441400) != 0;
                }
                if (resumeFirst)
                {
                  if (MUJ.J(this.innerEnumerator))
                  {
                    this.current = VGZ.J(this.innerEnumerator);
                    this.state = CUJ.J(441412);
                    completed = true;
                    return CUJ.J(441416) != 0;
                  }
                  // The first source is exhausted: its enumerator is disposed and cleared, so that
                  // the second source can take the shared innerEnumerator field.
                  this.DisposeFirstSource();
                  this.innerEnumerator = null;
                }
                // When resuming in the second source, it was already opened and must not be
                // fetched again. Otherwise a null amv ends the sequence here.
                if (!resumeSecond)
                {
                  if (owner.amv == null)
                  {
                    completed = true;
                    return CUJ.J(441440) != 0;
                  }
                  IEnumerable<FVV> secondSource = owner.amv.J;
                  this.innerEnumerator = DGZ.J(secondSource);
                  this.state = CUJ.J(441424);
                }
                // A pending item from the second source is stored in current before returning.
                // Exhaustion disposes and clears the enumerator and finishes the sequence.
                if (MUJ.J(this.innerEnumerator))
                {
                  this.current = VGZ.J(this.innerEnumerator);
                  this.state = CUJ.J(441428);
                  completed = true;
                  return CUJ.J(441432) != 0;
                }
                this.DisposeSecondSource();
                this.innerEnumerator = null;
                completed = true;
                return CUJ.J(441440) != 0;
              }
              finally
              {
                if (!completed)
                  ((IDisposable) this).Dispose();
              }
            }

            /// <summary>
            /// Sets the state before disposing the enumerator through QUJ.J, and returns early when
            /// no inner enumerator is held. DisposeSecondSource follows the same steps with its own
            /// state value.
            /// </summary>
            private void DisposeFirstSource()
            {
              this.state = CUJ.J(441444);
              if (this.innerEnumerator == null)
                return;
              QUJ.J(this.innerEnumerator);
            }

            private void DisposeSecondSource()
            {
              this.state = CUJ.J(441448);
              if (this.innerEnumerator == null)
                return;
              QUJ.J(this.innerEnumerator);
            }

            FVV IEnumerator<FVV>.Current
            {
              [DebuggerHidden] get
              {
                return this.current;
              }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
              throw UHX.J();
            }

            object IEnumerator.Current
            {
              [DebuggerHidden] get
              {
                return this.current;
              }
            }

            [DebuggerHidden]
            IEnumerator<FVV> IEnumerable<FVV>.GetEnumerator()
            {
              RasterizeShapeElement.ZVV enumerator;
              if (this.state == -2 && this.initialThreadId == SGWH.J())
              {
                this.state = 0;
                enumerator = this;
              }
              else
                enumerator = new RasterizeShapeElement.ZVV(0)
                {
                  edk = this.edk
                };
              return enumerator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
              return ((IEnumerable<FVV>) this).GetEnumerator();
            }
        }
    }
}
