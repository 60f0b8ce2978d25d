/*
 * Finds jacquard needle segments in the pattern rows and treats the rows between each segment and
 * the next jacquard above it. A short gap gets its rows reset to wait actions on the picture side.
 * A gap that reaches CountGapInRows instead gets front needle actions and Stop, Jump and Switch
 * control data inserted from a tile of the knitting element named by TransitionNetEndKeyOrId.
 * Process drives the run: CreateFoundJacquardRangesForGaps builds per-needle key and type arrays
 * for rows inside usedRanges and hands row pairs to MakeEncodeActionsForRowRange, which cuts them
 * into XRange segments and keeps those with enough countable needles. Each segment then passes
 * through GapRowRanges, which walks to previous rows and may split it with SplitRanges, and each
 * result goes to UseJacquardRange or EncodeAction depending on IsJacquard. The desRegion field is
 * reassigned per row and read by the trimming, counting and loading helpers, while problems are
 * gathered in messages and published together by Show.
 */
namespace Dalranix.DSS {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lanvemex;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.Technic;

    using Key16 = Lanvemex.Components.Data.Key16;
    using INeedleDataJacquardKey = Lanvemex.Components.Data.PatternData.State.INeedleDataJacquardKey;
    using INeedleDataKeKey = Lanvemex.Components.Data.PatternData.State.INeedleDataKeKey;
    using INeedleDataNeedleActionFront = Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionFront;
    using INeedleDataNeedleActionRear = Lanvemex.Components.Data.PatternData.State.INeedleDataNeedleActionRear;
    using INeedleDataSelection = Lanvemex.Components.Data.PatternData.State.INeedleDataSelection;
    using INeedleDataSymbolId = Lanvemex.Components.Data.PatternData.State.INeedleDataSymbolId;
    using KeTile = Lanvemex.Components.Data.PatternData.State.KeTile;
    using NeedleDataKind = Lanvemex.Components.Data.PatternData.State.NeedleDataKind;
    using SelectionKind = Lanvemex.Components.Data.PatternData.State.SelectionKind;
    using SymbolId = Lanvemex.Components.Data.PatternData.State.SymbolId;

    internal sealed partial class JacquardTransitionDesign : IJacquardTransitionDesign {
        #region Fields

        /// <summary>
        /// Segments kept by MakeEncodeActionsForRowRange; cleared at the start of
        /// CreateFoundJacquardRangesForGaps, so results of an earlier run do not carry over.
        /// </summary>
        private readonly List<XRange> foundJacquardRanges =
            new List<XRange>();

        /// <summary>
        /// Messages gathered during one Process call; cleared at its start and published by Show,
        /// which does nothing while the list is empty.
        /// </summary>
        private readonly List<IEvidenceMessageBase> messages =
            new List<IEvidenceMessageBase>();

        /// <summary>
        /// Inclusive row ranges; CreateFoundJacquardRangesForGaps only looks at rows whose index
        /// lies inside one of them, and Process stops early when the list is empty.
        /// </summary>
        private readonly List<TRange> usedRanges = new List<TRange>();

        /// <summary>
        /// Region of the row currently handled. It is overwritten per row in
        /// CreateFoundJacquardRangesForGaps, MakeEncodeActionsForRowRange and EncodeAction, and its
        /// Mode is read by AssignUsedRange, CountRealNeedles, GetPositionsForInsertJump and the
        /// knitting element loaders, so those helpers give results for whatever row set it last.
        /// </summary>
        private IDesignRegionData desRegion;
        /// <summary>
        /// Inserter taken from dependency injection in Process, with transfers for tooth needles
        /// allowed; EncodeAction uses it to write needle actions and control data.
        /// </summary>
        private IKEInsert ke;
        /// <summary>
        /// Regionized knitting element loaded from TransitionNetEndKeyOrId in EncodeAction; its
        /// state data supplies the tile rows that are inserted.
        /// </summary>
        private IRegionizedKnittingElementData keData;

        /// <summary>
        /// Jacquard table of the pattern, looked up in Process; entries are fetched by a segment's
        /// jacquard key to read its picture side.
        /// </summary>
        private ITableJacquard tableJacquard;

        //--Used with option of StitchFrequency
        private List<ControlDataRange> controlData;

        #endregion

        #region Properties

        /// <summary>
        /// Gap threshold for GapRowRanges: once its distance counter for an empty row reaches this
        /// value, the segment is treated as a long gap and encoded by EncodeAction instead of being
        /// filled.
        /// </summary>
        public Int32 CountGapInRows { get; set; }

        /// <summary>
        /// Number of needle in every selected jacquard recipe which will considered for encoding into bill of material.
        /// </summary>
        public Int32 CountNetNeedles { get; set; }

        /// <summary>
        /// In case of stitch transfers, the jacquard recipes are different sections <br />
        /// of the jacquard. So add this flag in this situation to encode the needle <br />
        /// actions only for jacquard recipes of same section. Each jacquard recipe has <br />
        /// a section attribute.
        /// </summary>
        public Boolean DoOnlyWithStitchTransferAndSameColor { get; set; }

        /// <summary>
        /// State data for the designated <see cref="TransitionNetEndKeyOrId" />. <br />
        /// If the net end was a jacquard key, then the replication table should
        /// be used to create the replicated rows.
        /// </summary>
        public IStateDataBase StateData { get; set; }

        /// <summary>
        /// List of jacquard keys for which the needle action encoding should be applied.
        /// </summary>
        public UnionKeyOrId TransitionNetEndKeyOrId { get; set; }

        /// <summary>
        /// Use the selection.
        /// </summary>
        public Boolean UseSelection { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Encode the jacquard
        /// </summary>
        public void Process() {
            // Clearing first keeps messages from a previous call out of this run's output.
            this.messages.Clear();

            // Without a net end key or id there is no knitting element to insert, so the run stops
            // here.
            if (this.TransitionNetEndKeyOrId.IsEmpty) {
                this.messages.Add(new MissingTransitionNetEndNope());
                this.Show();
                return;
            }

            // With selection on, at least one needle must be selected anywhere in the state data
            // before any range work starts.
            if (this.UseSelection) {
                if (!this.StateData.AnySelectedNeedles()) {
                    this.messages.Add(new SelectionNope());
                    this.Show();
                    return;
                }
            }

            // Cached for MakeEncodeActionsForRowRange and EncodeAction, which read each segment's
            // picture side from it.
            this.tableJacquard = this.StateData
                .FindTableData().TableOf<ITableJacquard>(TableKind.Jacquard);

            this.ke = DependencyInjectionFactory.GetInstance<IKEInsert>();
            this.ke.AllowTransferForToothNeedles = true;

            // Stop control ranges over all rows, index 0 to NrOfRows - 1; GetEndRowsOfJacquard
            // walks these ranges to choose the rows that receive inserted actions. The cast
            // requires the returned collection to be a List.
            this.controlData = (List<ControlDataRange>)this.StateData
                .GetControlDataRanges(ControlDataKind.Stop, 0,
                    this.StateData.NrOfRows - 1);

            this.GetIntersections(this.UseSelection);

            // usedRanges is checked after GetIntersections; an empty list ends the run with
            // NoNeedlesInSelectionNope.
            if (this.usedRanges == null || !this.usedRanges.Any()) {
                this.messages.Add(new NoNeedlesInSelectionNope());
                this.Show();
                return;
            }

            //--Identify gap ranges
            this.CreateFoundJacquardRangesForGaps();

            // No segment survived the type, selection and needle-count filters, so there is
            // nothing to encode.
            if (!this.foundJacquardRanges.Any()) {
                this.messages.Add(new RangeWithGapNope());
                this.Show();
                return;
            }

            // Set once any piece is filled or encoded; if it stays false the run reports
            // RangeWithGapNope.
            Boolean hasWorked = false;

            // Each found segment is expanded by GapRowRanges into one or more pieces: pieces with
            // a fill list (IsJacquard) go to UseJacquardRange, the others get tile actions from
            // EncodeAction.
            foreach (XRange range in this.foundJacquardRanges) {
                List<XRange> ret = this.GapRowRanges(range);

                foreach (XRange fr in ret)
                    if (fr.IsJacquard) {
                        if (this.UseJacquardRange(fr))
                            hasWorked = true;
                    } else if (this.EncodeAction(fr)) hasWorked = true;
            }

            // Show runs in both branches; when work was done it only publishes messages that
            // helpers such as LoadKeData may have added.
            if (!hasWorked) {
                this.messages.Add(new RangeWithGapNope());
                this.Show();
            } else {
                this.Show();
            }
        }


        /// <summary>
        /// Publishes a timestamped header line and then each gathered message to the output window
        /// view model, all as danger messages.
        /// </summary>
        private void Show() {
            // Don't bother showing business messages if there were none encountered during processing.
            if (!this.messages.Any()) return;

            EventAggregator.Publish<OutputWindowMessage>(
                new DangerOutputMessage(DateTime.Now + " JTD" + " JTD user gap range end"),
                true, "IOutputWindowViewModel");

            foreach (IEvidenceMessageBase message in this.messages)
                EventAggregator.Publish<OutputWindowMessage>(new DangerOutputMessage(message),
                    true, "IOutputWindowViewModel");
        }

        /// <summary>
        /// Resets the gap rows in RowsToFillWithNeedleActions across needles PositionFrom to
        /// PositionTo: element keys, offsets and symbols are cleared, the picture side gets Wait
        /// and the other bed gets None. Returns false without writing any row when no listed row
        /// passes IsRowInSelection. Example: PositionFrom 10 and PositionTo 14 give a fill count of
        /// 14 - 10 + 1 = 5 needles, 10 to 14.
        /// </summary>
        private Boolean UseJacquardRange(XRange rangeInfo) {
            List<IRowData> rows = rangeInfo.RowsToFillWithNeedleActions;

            // One row in selection is enough for all listed rows to be written; with UseSelection
            // off every row counts as selected.
            if (rows == null || !rows.Any(a =>
                this.IsRowInSelection(a, rangeInfo.PositionFrom,
                    rangeInfo.PositionTo, rangeInfo.PictureSide) ==
                true))
                return false;

            // Each data kind is taken in writable form, filled and stored back with row.Set; the
            // null-conditional fills skip a kind whose writable form is null.
            foreach (IRowData row in rows) {
                INeedleDataKeKeyRw rowNeedleKey =
                    row.GetOrDefault<INeedleDataKeKey>(
                        NeedleDataKind.KeKeys).GetWriteable();

                INeedleDataKeOffsetXRw rowNeedleOffsetX =
                    row
                        .GetOrDefault<INeedleDataKeOffsetX>(
                            NeedleDataKind.KeOffsetsX).GetWriteable();

                INeedleDataKeOffsetYRw rowNeedleOffsetY =
                    row
                        .GetOrDefault<INeedleDataKeOffsetY>(
                            NeedleDataKind.KeOffsetsY).GetWriteable();

                INeedleDataSymbolIdRw rowNeedleSymbolId =
                    row
                        .GetOrDefault<INeedleDataSymbolId>(
                            NeedleDataKind.SymbolId).GetWriteable();

                INeedleDataNeedleActionFrontRw rowNeedleActionFront =
                    row
                        .GetOrDefault<INeedleDataNeedleActionFront>(
                            NeedleDataKind
                                .NeedleActionsFront).GetWriteable();

                INeedleDataNeedleActionRearRw rowNeedleActionRear =
                    row
                        .GetOrDefault<INeedleDataNeedleActionRear>(
                            NeedleDataKind.NeedleActionsRear).GetWriteable();

                rowNeedleKey?.Fill(rangeInfo.PositionFrom,
                    rangeInfo.PositionTo -
                    rangeInfo.PositionFrom + 1, FKey16.Empty);

                rowNeedleOffsetX?.Fill(rangeInfo.PositionFrom,
                    rangeInfo.PositionTo -
                    rangeInfo.PositionFrom +
                    1, 0);

                rowNeedleOffsetY?.Fill(rangeInfo.PositionFrom,
                    rangeInfo.PositionTo -
                    rangeInfo.PositionFrom +
                    1, 0);

                rowNeedleSymbolId?.Fill(
                    rangeInfo.PositionFrom,
                    rangeInfo.PositionTo -
                    rangeInfo.PositionFrom + 1,
                    SymbolId.None);

                // Front and FrontToolSide put the wait on the front bed; every other picture side
                // puts it on the rear.
                if (rangeInfo.PictureSide == JacquardPictureSide
                        .Front ||
                    rangeInfo.PictureSide ==
                    JacquardPictureSide.FrontToolSide) {
                    rowNeedleActionFront?.Fill(
                        rangeInfo.PositionFrom,
                        rangeInfo.PositionTo -
                        rangeInfo.PositionFrom +
                        1, NeedleActionId.Wait);

                    rowNeedleActionRear?.Fill(
                        rangeInfo.PositionFrom,
                        rangeInfo.PositionTo -
                        rangeInfo.PositionFrom + 1,
                        NeedleActionId.None);
                } else {
                    rowNeedleActionFront?.Fill(
                        rangeInfo.PositionFrom,
                        rangeInfo.PositionTo -
                        rangeInfo.PositionFrom + 1,
                        NeedleActionId.None);

                    rowNeedleActionRear?.Fill(
                        rangeInfo.PositionFrom,
                        rangeInfo.PositionTo -
                        rangeInfo.PositionFrom + 1,
                        NeedleActionId.Wait);
                }

                row.Set(NeedleDataKind.KeKeys, rowNeedleKey);

                row.Set(NeedleDataKind.KeOffsetsX,
                    rowNeedleOffsetX);

                row.Set(NeedleDataKind.KeOffsetsY,
                    rowNeedleOffsetY);

                row.Set(NeedleDataKind.SymbolId,
                    rowNeedleSymbolId);

                row.Set(NeedleDataKind.NeedleActionsFront,
                    rowNeedleActionFront);

                row.Set(NeedleDataKind.NeedleActionsRear,
                    rowNeedleActionRear);
            }

            return true;
        }

        /// <summary>
        /// Inserts front needle actions and Stop, Jump and Switch control data from a matching
        /// knitting element tile into rows after a segment whose gap is too long. The tile is
        /// chosen by the segment's picture side and jacquard type; its rows are paired in order
        /// with the rows from GetEndRowsOfJacquard, and for each pair one insert goes to every
        /// switch position but the last, then a final one to the last position followed by the
        /// control data. Returns false when no tile matches or a target row passes
        /// IsRowInSelection.
        /// </summary>
        private Boolean EncodeAction(XRange rangeInfo) {
            // Refreshed from the segment's row, since the mode checks below read desRegion; state
            // data that is not design state data leaves it null.
            this.desRegion = this.StateData is IDesignStateData des
                ? des.GetRegionByRowIndex(rangeInfo.RowInPattern.RowIndex)
                : null;

            // Loaded from TransitionNetEndKeyOrId on each call; in Process the found list is
            // non-empty here, since the loop runs over it.
            if (this.foundJacquardRanges.Any())
                this.keData = this.GetKeData(
                    this.TransitionNetEndKeyOrId);

            // Table entry for the segment's key; its picture side decides which tiles of the
            // element qualify.
            ITableItemJacquard item = this.tableJacquard.Get(new Key16
                (rangeInfo
                    .JacquardKey.Key));

            KeTile linkedKeTile =
                this.GetKeTile(item.PictureSide, rangeInfo.JacquardType,
                    this.keData);

            if (linkedKeTile == null) return false;

            // Tile rows that are empty in the element's state data are dropped, so the count
            // passed on is that of the non-empty tile rows.
            List<IRowData> rowsOfTile = this.GetRowsOfTile(linkedKeTile,
                this.keData);

            // Rows for inserting jump actions
            List<IRowData> rowsForJump = this.GetEndRowsOfJacquard(
                rangeInfo.RowInPattern,
                rowsOfTile.Count, false);

            // Any target row that passes IsRowInSelection cancels the insert for the whole
            // segment.
            if (rowsForJump.Any(a =>
                this.IsRowInSelection(a, rangeInfo.PositionFrom,
                    rangeInfo.PositionTo, rangeInfo.PictureSide) ==
                true))
                return false;

            // Keeps only Stop, Jump and Switch out of all ControlDataKind values, in enum order;
            // these are the kinds carried with each final insert.
            ControlDataKind[] controlDataKinds =
                ((ControlDataKind[])Enum.GetValues(typeof(ControlDataKind)))
                .ToList()
                .FindAll(a => a == ControlDataKind.Stop ||
                              a == ControlDataKind.Jump ||
                              a == ControlDataKind.Switch)
                .ToArray();

            // First repeat row range of the tile with RepeatKind.Annularly; First throws when the
            // tile has none. Span.Start is the source column of every insert, and Span.Count is
            // passed with the inserts in the inner loop.
            RepeatRowRange repeatRowRange =
                linkedKeTile.RepeatRowRanges.First(a =>
                    a.RepeatKind == RepeatKind.Annularly);

            // Needle columns of the segment row holding the side's marker symbols, in ascending
            // order; the loop below uses each but the last, and Last() then requires at least one.
            List<Int32> switchPositions =
                this.GetPositionsForInsertJump(rangeInfo.RowInPattern,
                    item.PictureSide,
                    rangeInfo.PositionFrom,
                    rangeInfo.PositionTo);

            Int32 jumpIndex = 0;

            // Let's encode
            foreach (IRowData rowOfTile in rowsOfTile) {
                // Tile rows beyond the number of target rows are skipped, so at most
                // rowsForJump.Count pairs are written; target row n receives from tile row n.
                if (jumpIndex < rowsForJump.Count) {
                    Position<Int32> from = new Position<Int32>(0, 0);

                    Position<Int32> to = new Position<Int32>(0, 0);

                    from.Y = rowOfTile.RowIndex;
                    to.Y = rowsForJump[jumpIndex].RowIndex;

                    // Runs for positions 0 to Count - 2, leaving the last position for the insert
                    // below. Example: positions 3, 7 and 11 give inserts from Span.Start to
                    // columns 3 and 7 here and to column 11 after the loop.
                    for (Int32 i = 0;
                        i <= switchPositions.Count - 1 - 1;
                        i += 1) {
                        from.X = repeatRowRange.Span.Start;
                        to.X = switchPositions[i];

                        //Rows for inserting jump actions
                        this.ke.InsertTo(this.keData
                            .StateData, this.StateData, from,
                            to,
                            repeatRowRange.Span.Count, 1, NeedleDataKind
                                .NeedleActionsFront, false, false);
                    }

                    // Passed where the loop passes Span.Count: -1 in Design mode, otherwise 1.
                    Int32 up = 1;

                    if (this.desRegion.Mode == RegionMode.Design)
                        up = -1;

                    from.X = repeatRowRange.Span.Start;
                    to.X = switchPositions.Last();

                    this.ke.InsertTo(this.keData.StateData, this.StateData, from, to, up, 1, NeedleDataKind
                            .NeedleActionsFront, false, false);

                    // Control data of kinds Stop, Jump and Switch is then carried from the tile
                    // row to the target row, using the row indexes of the final insert.
                    this.ke.InsertControlDataTo(this.keData
                            .StateData, this.StateData,
                        from.Y, to.Y,
                        controlDataKinds, true, true,
                        false,
                        false);
                }

                // Counts every tile row, including those past the target rows, so pairing stays by
                // position.
                jumpIndex += 1;
            }

            return true;
        }

        /// <summary>
        /// With selection on, shrinks the segment from both ends to the outermost selected needles.
        /// If the segment row has a needle flagged Selection, a needle counts when its row flag or
        /// its column is selected; otherwise, if any column is selected, only column selection
        /// counts; with no selection at all the segment stays as it is. Example: needles 2 to 9
        /// with only 4 to 6 selected become 4 to 6; with none selected inside, PositionTo ends at
        /// PositionFrom - 1.
        /// </summary>
        private void ReAssignUsedRange(XRange rangeInfo) {
            if (this.UseSelection) {
                // Columns indexed by needle position; the loops read them with the same indexes as
                // the row data.
                List<IColumnData> selectionMasks =
                    this.StateData
                        .Columns.ToList();

                if (rangeInfo.RowInPattern
                        .GetOrDefault<INeedleDataSelection>(NeedleDataKind
                            .Selection).Any(a =>
                        a == SelectionKind.Selection)) {
                    INeedleDataSelection needleSelection =
                        rangeInfo
                            .RowInPattern.GetOrDefault<INeedleDataSelection>(
                                NeedleDataKind.Selection);

                    // PositionTo moves down together with i, so it stops on the last selected
                    // needle.
                    for (Int32 i = rangeInfo.PositionTo;
                        i >= rangeInfo.PositionFrom;
                        i -= 1) {
                        if (((needleSelection.GetAt(i) &
                              SelectionKind.Selection) ==
                             SelectionKind.Selection) ||
                            selectionMasks[i].IsSelected)
                            break;
                        rangeInfo.PositionTo = rangeInfo.PositionTo - 1;
                    }

                    // PositionFrom moves up together with i, bounded by the already trimmed
                    // PositionTo.
                    for (Int32 i = rangeInfo.PositionFrom;
                        i <= rangeInfo.PositionTo;
                        i += 1) {
                        if (((needleSelection.GetAt(i) &
                              SelectionKind.Selection) ==
                             SelectionKind.Selection) ||
                            selectionMasks[i].IsSelected)
                            break;
                        rangeInfo.PositionFrom = rangeInfo.PositionFrom + 1;
                    }
                } else if (selectionMasks.Any(a => a.IsSelected)) {
                    // Same trimming as above, using column selection only.
                    for (Int32 i = rangeInfo.PositionTo;
                        i >= rangeInfo.PositionFrom;
                        i -= 1) {
                        if (selectionMasks[i].IsSelected) break;
                        rangeInfo.PositionTo = rangeInfo.PositionTo - 1;
                    }

                    for (Int32 i = rangeInfo.PositionFrom;
                        i <= rangeInfo.PositionTo;
                        i += 1) {
                        if (selectionMasks[i].IsSelected) break;
                        rangeInfo.PositionFrom = rangeInfo.PositionFrom + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Trims the segment to the outermost needles carrying the side's marker symbols in the
        /// segment row. In Design mode the markers are the circular needle select, worked and
        /// jacquard repeat end symbols (rear variants for a rear side) and PositionTo is then moved
        /// one past the last marker; otherwise the marker is the production symbol of the other bed
        /// and no extension follows. Example in Design mode: markers at 5 and 9 within 3 to 12 give
        /// 5 to 10.
        /// </summary>
        private void AssignUsedRange(XRange rangeInfo) {
            INeedleDataSymbolId symbolId =
                rangeInfo.RowInPattern.GetOrDefault<INeedleDataSymbolId>(
                    NeedleDataKind.SymbolId);

            if (this.desRegion.Mode == RegionMode.Design) {
                if (rangeInfo.PictureSide == JacquardPictureSide.Front ||
                    rangeInfo.PictureSide ==
                    JacquardPictureSide.FrontToolSide) {
                    // PositionFrom moves up with i; with no marker at all it ends at PositionTo +
                    // 1 and the backward loop below does not run.
                    for (Int32 i = rangeInfo.PositionFrom;
                        i <= rangeInfo.PositionTo;
                        i += 1)
                        if (symbolId.GetAt(i) == SymbolId.CircularNeedleSelect ||
                            symbolId.GetAt(i) == SymbolId.CircularNeedleWorked ||
                            symbolId.GetAt(i) ==
                            SymbolId.CircularNeedleJacquardRepeatEnd) {
                            break;
                        } else {
                            rangeInfo.PositionFrom =
                                rangeInfo.PositionFrom + 1;
                        }

                    for (Int32 i = rangeInfo.PositionTo;
                        i >= rangeInfo.PositionFrom;
                        i -= 1)
                        if (symbolId.GetAt(i) == SymbolId.CircularNeedleSelect ||
                            symbolId.GetAt(i) == SymbolId.CircularNeedleWorked ||
                            symbolId.GetAt(i) ==
                            SymbolId.CircularNeedleJacquardRepeatEnd) {
                            break;
                        } else {
                            rangeInfo.PositionTo = rangeInfo.PositionTo - 1;
                        }
                } else {
                    for (Int32 i = rangeInfo.PositionFrom;
                        i <= rangeInfo.PositionTo;
                        i += 1)
                        if (symbolId.GetAt(i) ==
                            SymbolId.CircularNeedleRearSelect ||
                            symbolId.GetAt(i) ==
                            SymbolId.CircularNeedleRearWorked ||
                            symbolId.GetAt(i) ==
                            SymbolId
                                .CircularNeedleRearJacquardRepeatEnd) {
                            break;
                        } else {
                            rangeInfo.PositionFrom =
                                rangeInfo.PositionFrom + 1;
                        }

                    for (Int32 i = rangeInfo.PositionTo;
                        i >= rangeInfo.PositionFrom;
                        i -= 1)
                        if (symbolId.GetAt(i) ==
                            SymbolId.CircularNeedleRearSelect ||
                            symbolId.GetAt(i) ==
                            SymbolId.CircularNeedleRearWorked ||
                            symbolId.GetAt(i) ==
                            SymbolId
                                .CircularNeedleRearJacquardRepeatEnd) {
                            break;
                        } else {
                            rangeInfo.PositionTo = rangeInfo.PositionTo - 1;
                        }
                }

                // Extends the range one needle past the last marker, in Design mode only.
                rangeInfo.PositionTo = rangeInfo.PositionTo + 1;
            } else {
                // A front picture side looks for needles marked for rear production, any other
                // side for front production.
                SymbolId symbol = rangeInfo.PictureSide == JacquardPictureSide.Front ||
                                  rangeInfo.PictureSide == JacquardPictureSide.FrontToolSide
                    ? SymbolId.NeedleForRearProduction
                    : SymbolId.NeedleForFrontProduction;
                for (Int32 i = rangeInfo.PositionFrom;
                    i <= rangeInfo.PositionTo;
                    i += 1)
                    if (symbolId.GetAt(i) == symbol) {
                        break;
                    } else {
                        rangeInfo.PositionFrom = rangeInfo.PositionFrom + 1;
                    }

                for (Int32 i = rangeInfo.PositionTo;
                    i >= rangeInfo.PositionFrom;
                    i -= 1)
                    if (symbolId.GetAt(i) == symbol) {
                        break;
                    } else {
                        rangeInfo.PositionTo = rangeInfo.PositionTo - 1;
                    }
            }
        }

        /// <summary>
        /// Picks the region for usedRanges: the only region when there is exactly one, otherwise
        /// the first region whose start and end rows enclose the first range's start and the last
        /// range's end. When no region encloses them, desRegion keeps its previous value. With
        /// several regions usedRanges must be non-empty, as First and Last throw otherwise.
        /// </summary>
        private void FindDesignRegion() {
            if (this.StateData.Regions.Count() == 1) {
                this.desRegion = this.StateData.Regions.ElementAt(0) as IDesignRegionData;
                return;
            }

            Int32 firstRowIndex = this.usedRanges.First().FromRowIndex;
            Int32 lastRowIndex = this.usedRanges.Last().ToRowIndex;

            foreach (IRegionDataBase region in this.StateData.Regions) {
                Int32 regionStart = this.StateData.GetRowByUid(region.AssociatedStartRowId).RowIndex;
                Int32 regionEnd = this.StateData.GetRowByUid(region.AssociatedEndRowId).RowIndex;

                if (regionStart <= firstRowIndex && regionEnd >= lastRowIndex) {
                    this.desRegion = region as IDesignRegionData;
                    return;
                }
            }
        }

        /// <summary>
        /// Counts the needles from PositionFrom to PositionTo in the segment row that carry the
        /// side's countable symbol; MakeEncodeActionsForRowRange compares the result with
        /// CountNetNeedles. In Design mode these are the side's select and jacquard repeat end
        /// symbols plus tooth needles, otherwise the production symbol of the other bed. Example: a
        /// front side in Design mode with symbols select, worked, tooth and repeat end counts 3,
        /// since the worked symbol is not counted here.
        /// </summary>
        private Int32 CountRealNeedles(XRange rangeInfo) {
            Int32 count = 0;

            INeedleDataSymbolId symbolId =
                rangeInfo.RowInPattern.GetOrDefault<INeedleDataSymbolId>(
                    NeedleDataKind.SymbolId);

            if (this.desRegion.Mode == RegionMode.Design) {
                if (rangeInfo.PictureSide == JacquardPictureSide.Front ||
                    rangeInfo.PictureSide ==
                    JacquardPictureSide.FrontToolSide) {
                    for (Int32 i = rangeInfo.PositionFrom;
                        i <= rangeInfo.PositionTo;
                        i += 1)
                        if (symbolId.GetAt(i) == SymbolId.CircularNeedleSelect ||
                            symbolId.GetAt(i) ==
                            SymbolId
                                .CircularNeedleJacquardRepeatEnd ||
                            symbolId.GetAt(i) == SymbolId.ToothNeedle)
                            count = count + 1;
                } else {
                    for (Int32 i = rangeInfo.PositionFrom;
                        i <= rangeInfo.PositionTo;
                        i += 1)
                        if (symbolId.GetAt(i) ==
                            SymbolId.CircularNeedleRearSelect ||
                            symbolId.GetAt(i) ==
                            SymbolId
                                .CircularNeedleRearJacquardRepeatEnd ||
                            symbolId.GetAt(i) == SymbolId.ToothNeedle)
                            count = count + 1;
                }
            } else {
                SymbolId symbol = default(SymbolId);
                if (rangeInfo.PictureSide == JacquardPictureSide.Front ||
                    rangeInfo.PictureSide ==
                    JacquardPictureSide.FrontToolSide) {
                    symbol = SymbolId.NeedleForRearProduction;
                } else {
                    symbol = SymbolId.NeedleForFrontProduction;
                }

                for (Int32 i = rangeInfo.PositionFrom;
                    i <= rangeInfo.PositionTo;
                    i += 1)
                    if (symbolId.GetAt(i) == symbol)
                        count = count + 1;
            }

            return count;
        }

        /// <summary>
        /// Maps each tile row entry to the row with the same index in the knitting element's state
        /// data and drops empty rows, keeping the tile's order.
        /// </summary>
        private List<IRowData> GetRowsOfTile(KeTile tile,
            IRegionizedKnittingElementData regKe) {
            return tile.RowList
                .Select(a => regKe.StateData.GetRowByIndex(a.RowIndex))
                .Where(a => a.IsNotEmpty())
                .ToList();
        }

        /// <summary>
        /// Scans the pattern rows inside usedRanges that carry any jacquard key, builds one
        /// Intersection per row with per-needle arrays of element key, jacquard key and element
        /// subtype, marks the last row of each run of consecutive rows, and passes adjacent row
        /// pairs to MakeEncodeActionsForRowRange, which fills foundJacquardRanges.
        /// </summary>
        private void CreateFoundJacquardRangesForGaps() {
            this.foundJacquardRanges.Clear();

            List<Intersection> intersections = new List<Intersection>();

            foreach (IRowData row in this.StateData.Rows) {
                var rowCoors = new
                    {
                    FromRowIndex = row.RowIndex,
                    ToRowIndex = row.RowIndex
                };

                // A row is used only when its index lies inside some used range, bounds included.
                if (this.usedRanges.Any(a =>
                    rowCoors.FromRowIndex >= a.FromRowIndex &&
                    rowCoors.ToRowIndex <=
                    a.ToRowIndex)) {
                    // The region is looked up per row; rows without a region are skipped, and the
                    // value stays in desRegion for the helpers called later.
                    this.desRegion = this.StateData as IDesignStateData != null
                        ? ((IDesignStateData)this.StateData).GetRegionByRowIndex(row
                            .RowIndex)
                        : null;

                    if (this.desRegion == null) continue;

                    if (row.GetOrDefault<INeedleDataJacquardKey>(
                            NeedleDataKind.JacquardKey).Any(a =>
                            a.Key > 0)) {
                        // Arrays are sized by NrOfNeedles; needles that are filtered out keep the
                        // default key and the Empty type.
                        FKey16[] intersectionKeKey =
                            new FKey16[this.StateData.NrOfNeedles];

                        FKey16[] intersectionJacquardKey =
                            new FKey16[this.StateData.NrOfNeedles];

                        KnittingElementSubTypes[] intersectionJacquardType =
                            Enumerable.Repeat(KnittingElementSubTypes.Empty,
                                this.StateData.NrOfNeedles).ToArray();

                        INeedleDataJacquardKey jacquardKey = row
                            .GetOrDefault<INeedleDataJacquardKey>(
                                NeedleDataKind.JacquardKey);

                        INeedleDataKeKey keKey =
                            row.GetOrDefault<INeedleDataKeKey>(
                                NeedleDataKind.KeKeys);

                        INeedleDataSelection needleSelection =
                            row
                                .GetOrDefault<INeedleDataSelection>(
                                    NeedleDataKind.Selection);

                        // This value is not changed in the loop, so it acts as a fixed type to
                        // leave out: Standard in Design mode, and otherwise Empty, which is
                        // already left out.
                        KnittingElementSubTypes lastValidJaqcuardType =
                            KnittingElementSubTypes
                                .Empty;

                        if (this.desRegion.Mode == RegionMode.Design)
                            lastValidJaqcuardType =
                                KnittingElementSubTypes
                                    .Standard;

                        // A needle is considered when selection is off, when the row has no
                        // manually selected needles, or when the needle is selected in the row or
                        // in its column.
                        for (Int32 i = 0;
                            i <= jacquardKey.Count() - 1;
                            i += 1)
                            if (!this.UseSelection ||
                                !row.AnyManuallySelectedNeedles() ||
                                (needleSelection.GetAt(i) &
                                 SelectionKind.Selection) ==
                                SelectionKind.Selection ||
                                this.StateData.GetColumnByIndex(i).IsSelected) {
                                FKey16 currentJacquardKey = jacquardKey.GetAt(i);

                                if (currentJacquardKey.Key <= 0) continue;

                                // The subtype comes from the knitting element whose key sits at
                                // this needle in the element key data.
                                KnittingElementSubTypes jacquardType =
                                    this.StateData.FindPatternData()
                                        .GetKnittingElementHost(keKey.GetAt(i)).KnittingElement
                                        .KnittingElementSubType;

                                if (jacquardType ==
                                    KnittingElementSubTypes.Empty ||
                                    jacquardType ==
                                    KnittingElementSubTypes.Undefined ||
                                    jacquardType == lastValidJaqcuardType) continue;

                                intersectionKeKey[i] = keKey.GetAt(i);

                                // The jacquard key is stored after conversion to a Key16 and
                                // wrapping again as FKey16.
                                intersectionJacquardKey[i] =
                                    new FKey16(currentJacquardKey.ConvertToKey16());

                                intersectionJacquardType[i] = jacquardType;
                            }

                        Intersection intersection = new Intersection();

                        intersection.IntersectionJacquardKey =
                            intersectionJacquardKey;

                        intersection.IntersectionKeKey =
                            intersectionKeKey;

                        intersection.IntersectionJacquardType =
                            intersectionJacquardType;

                        intersection.Row = row;

                        intersection.IsLastInRange = false;

                        intersections.Add(intersection);
                    }
                }
            }

            // Without any jacquard row nothing is added and foundJacquardRanges stays empty.
            if (!intersections.Any()) return;

            intersections.Last().IsLastInRange = true;

            // A row whose next jacquard row lies two or more indexes later ends its run. Example:
            // rows 5, 6 and 9 mark row 6 here and row 9 above as last in range.
            for (Int32 i = 0;
                i <= intersections.Count - 1 - 1;
                i += 1) {
                if (intersections[i + 1].Row.RowIndex -
                    intersections[i].Row.RowIndex >= 2)
                    intersections[i].IsLastInRange = true;
            }

            // Walks pairs from the end, (i - 1, i) for i from Count - 1 down to 1, and only pairs
            // on consecutive rows are encoded. The later row of a pair is encoded only when it is
            // last in its range, so rows 5, 6 and 9 give row 5 with the types that stop at row 6,
            // row 6 in full, and nothing for row 9, whose predecessor is not adjacent.
            for (Int32 i = intersections.Count - 1;
                i > 0;
                i += -1) {
                Intersection intersection = intersections[i];

                Intersection intersectionLast = intersections[i - 1];

                if (intersectionLast.Row.RowIndex ==
                    intersection.Row.RowIndex - 1) {
                    // Holds, for the earlier row, only the types that stop at the next row: a
                    // needle gets the earlier type when the later row has Empty there and the
                    // earlier one has a type above Empty; all other needles keep the array
                    // default. Example: needle 3 with RoundBase in row 5 and Empty in row 6 passes
                    // RoundBase for needle 3.
                    KnittingElementSubTypes[] intersectionJacquardType =
                        new KnittingElementSubTypes
                            [this.StateData.NrOfNeedles];

                    for (Int32 k = 0;
                        k <= this.StateData.NrOfNeedles - 1;
                        k += 1)
                        if (intersection
                            .IntersectionJacquardType[k] ==
                            KnittingElementSubTypes.Empty) {
                            if (intersectionLast
                                .IntersectionJacquardType[k] > KnittingElementSubTypes.Empty) {
                                intersectionJacquardType[k] =
                                    intersectionLast
                                        .IntersectionJacquardType[k];
                            }
                        }

                    // The earlier row is encoded with its own jacquard keys but only the ending
                    // types.
                    this.MakeEncodeActionsForRowRange(intersectionLast.Row,
                        intersectionLast.IntersectionJacquardKey,
                        intersectionJacquardType);

                    if (intersection.IsLastInRange)
                        this.MakeEncodeActionsForRowRange(intersection.Row,
                            intersection.IntersectionJacquardKey,
                            intersection.IntersectionJacquardType);
                }
            }
        }

        /// <summary>
        /// Walks to previous rows, starting before the segment's row or at rowToFill when given,
        /// and checks the jacquard keys within the segment's needles. Empty rows are collected
        /// until the counter reaches CountGapInRows, which returns the segment alone with a null
        /// fill list so Process sends it to EncodeAction; a row with keys sets the collected rows
        /// as the fill list and hands the segment to SplitRanges. Running out of rows also returns
        /// the segment alone with a null fill list.
        /// </summary>
        private List<XRange> GapRowRanges(XRange rangeInfo,
            IRowData rowToFill = null) {
            List<IRowData> checkedRows = new List<IRowData>();

            if (rowToFill == null) {
                rowToFill = rangeInfo.RowInPattern;
                rowToFill = this.StateData.GetPreviousRow(rowToFill);
            }

            // Copies any fill rows already gathered into a new list, so the list shared by clones
            // from SplitRanges is not appended to.
            if (rangeInfo.RowsToFillWithNeedleActions != null)
                checkedRows.AddRange(rangeInfo
                    .RowsToFillWithNeedleActions);
            // Distance counter, the row offset from the segment row. Example with CountGapInRows
            // 3, segment row 20 and each previous row one index lower: empty rows 19 to 16 count
            // -1 to 2 and are collected, and an empty row 15 reaches 3 and ends the walk as a long
            // gap; keys in row 17 instead return rows 19 and 18 as the fill list.
            Int32 countRows = rowToFill.RowIndex - rangeInfo
                                                            .RowInPattern
                                                            .RowIndex;
            List<XRange> fillRows = new List<XRange>();
            while (rowToFill != null) {
                // Keys for needles PositionFrom to PositionTo of the row being checked.
                List<FKey16> rangePosJacquards = rowToFill
                    .GetOrDefault<INeedleDataJacquardKey>(
                        NeedleDataKind.JacquardKey).Skip(rangeInfo.PositionFrom)
                    .Take(rangeInfo.PositionTo - rangeInfo.PositionFrom + 1)
                    .ToList();

                if (!rangePosJacquards.Any(
                    a => a.Key > 0)) {
                    if (countRows >= this.CountGapInRows) {
                        rangeInfo.RowsToFillWithNeedleActions = null;
                        fillRows.Add(rangeInfo);
                        return fillRows;
                    }

                    checkedRows.Add(rowToFill);
                } else {
                    // The segment now refers to the collected list; clones made by SplitRanges
                    // keep this same list reference.
                    rangeInfo.RowsToFillWithNeedleActions = checkedRows;

                    fillRows = this.SplitRanges(rangeInfo, rangePosJacquards,
                        rowToFill);

                    return fillRows;
                }

                countRows = countRows + 1;
                rowToFill = this.StateData.GetPreviousRow(rowToFill);
            }

            rangeInfo.RowsToFillWithNeedleActions = null;
            fillRows.Add(rangeInfo);
            return fillRows;
        }

        /// <summary>
        /// Returns the knitting element localized for the region matching desRegion's mode: a key
        /// goes through LoadKeData, otherwise the element host is looked up by Key in the pattern
        /// data. Returns null when loading fails or the pattern data is not IPatternData.
        /// </summary>
        private IRegionizedKnittingElementData GetKeData(
            UnionKeyOrId keyOrId, Boolean tangentialRectWise = true) {
            IRegionizedKnittingElementData leKe = null;
            if (keyOrId.IsKey) {
                leKe = this.LoadKeData(keyOrId, tangentialRectWise);
                if (leKe == null) return null;
            } else {
                if (this.StateData.FindPatternData() is IPatternData sd) {
                    IKnittingElementData ked = sd.GetKnittingElementHost(keyOrId
                        .Key).KnittingElement;

                    ILocalizer loc = DependencyInjectionFactory
                        .GetInstance<ILocalizer>();

                    // Design mode uses the 1x1 left region, other modes the standard left region.
                    Guid regionId = this.desRegion.Mode == RegionMode.Design
                        ? KnittingElementRegions.RegionId1x1L1Left
                        : KnittingElementRegions.RegionIdStandardLeft;

                    leKe = loc.LocalizeKnittingElementWithRegion(
                        ked,
                        this.StateData, regionId);
                }
            }

            return leKe;
        }

        /// <summary>
        /// Resolves the key to knitting element data, picks a region and returns the element for
        /// that region, or null after adding a message for a failed resolve, a missing element or a
        /// missing region. The region follows desRegion's mode unless the key carries a knitting
        /// technology, which then decides alone: RoundFontureOnTubularMachine gives the 1x1 left
        /// region, any other technology the standard left one.
        /// </summary>
        private IRegionizedKnittingElementData LoadKeData(
            UnionKeyOrId keyOrId, Boolean tangentialRectWise = true) {
            KnittingElementResolver resolver = DependencyInjectionFactory
                .GetInstance<KnittingElementResolver>();

            resolver.StateData = this.StateData;

            IKnittingElementData ked;

            if (resolver.Resolve(keyOrId.Key, out ked, null) ==
                KnittingElementResolveResult.Failed) {
                this.messages.Add(new KnittingElementNotResolvedNope(keyOrId.Key));
                return null;
            }

            if (ked == null) {
                this.messages.Add(new MissingKnittingElementNope(keyOrId.Key));
                return null;
            }

            ILocalizer loc = DependencyInjectionFactory
                .GetInstance<ILocalizer>();

            Guid regionId = this.desRegion.Mode == RegionMode.Design
                ? KnittingElementRegions.RegionId1x1L1Left
                : KnittingElementRegions.RegionIdStandardLeft;

            if (keyOrId.KnittingTechnology.HasValue)
                regionId = keyOrId.KnittingTechnology ==
                           KnittingTechnology.RoundFontureOnTubularMachine
                    ? KnittingElementRegions.RegionId1x1L1Left
                    : KnittingElementRegions.RegionIdStandardLeft;

            IRegionizedKnittingElementData reData = null;

            // The localizer is used when tangentialRectWise is true, the default; otherwise a host
            // from dependency injection supplies the element for the region directly.
            if (tangentialRectWise) {
                reData = loc.LocalizeKnittingElementWithRegion(
                    ked,
                    this.StateData, regionId);
            } else {
                IKnittingElementHost keHost = DependencyInjectionFactory
                    .GetInstance<IKnittingElementHost>();

                keHost.KnittingElement = ked;
                reData =
                    keHost.GetRegionizedKnittingElement(regionId);
            }

            // The message names which region was missing, the standard left one or the 1x1 one.
            if (reData == null) {
                if (regionId.Equals(KnittingElementRegions
                    .RegionIdStandardLeft)) {
                    this.messages.Add(new NoElementRegionError());
                } else {
                    this.messages.Add(new NoRegionErrorFor1X1());
                }

                return null;
            }

            return reData;
        }

        /// <summary>
        /// Collects, in ascending order, the needle positions from startNeedle to endNeedle whose
        /// symbol marks the given side: in Design mode the side's select and jacquard repeat end
        /// symbols plus tooth needles, otherwise the production symbol of the other bed. These are
        /// the symbols CountRealNeedles counts, so for the same row, side and range the list length
        /// equals that count.
        /// </summary>
        private List<Int32> GetPositionsForInsertJump(
            IRowData rowInPattern, JacquardPictureSide type,
            Int32 startNeedle, Int32 endNeedle) {
            List<Int32> symbolPositions = new List<Int32>();

            INeedleDataSymbolId symbolId =
                rowInPattern
                    .GetOrDefault<INeedleDataSymbolId>(
                        NeedleDataKind.SymbolId);

            if (this.desRegion.Mode == RegionMode.Design) {
                if (type == JacquardPictureSide.Front ||
                    type == JacquardPictureSide.FrontToolSide) {
                    for (Int32 j = startNeedle;
                        j <= endNeedle;
                        j += 1)
                        if (symbolId.GetAt(j) ==
                            SymbolId.CircularNeedleSelect ||
                            symbolId.GetAt(j) ==
                            SymbolId
                                .CircularNeedleJacquardRepeatEnd ||
                            symbolId.GetAt(j) == SymbolId.ToothNeedle)
                            symbolPositions.Add(j);
                } else {
                    for (Int32 j = startNeedle;
                        j <= endNeedle;
                        j += 1)
                        if (symbolId.GetAt(j) ==
                            SymbolId.CircularNeedleRearSelect ||
                            symbolId.GetAt(j) ==
                            SymbolId
                                .CircularNeedleRearJacquardRepeatEnd ||
                            symbolId.GetAt(j) == SymbolId.ToothNeedle)
                            symbolPositions.Add(j);
                }
            } else {
                SymbolId symbol = type == JacquardPictureSide.Front ||
                                  type == JacquardPictureSide.FrontToolSide
                    ? SymbolId.NeedleForRearProduction
                    : SymbolId.NeedleForFrontProduction;
                for (Int32 j = startNeedle;
                    j <= endNeedle;
                    j += 1)
                    if (symbolId.GetAt(j) == symbol)
                        symbolPositions.Add(j);
            }

            return symbolPositions;
        }

        /// <summary>
        /// Splits a segment at the edges of runs of needles with and without jacquard keys, where
        /// startKeys holds row's keys for the segment's needles. Key runs become clones trimmed by
        /// AssignUsedRange that keep the fill list, so Process sends them to UseJacquardRange;
        /// keyless runs become clones that GapRowRanges searches again from row. Each clone's
        /// PositionTo is start plus run length, one past the run. Example: PositionFrom 10 and keys
        /// 5, 5, 0, 0, 7 give 10 to 12 with keys, 12 to 14 without and 14 to 15 with keys, before
        /// trimming.
        /// </summary>
        private List<XRange> SplitRanges(XRange recipe,
            List<FKey16> startKeys, IRowData row) {
            List<XRange> split = new List<XRange>();
            List<XRange> newRange = new List<XRange>();

            // The first key sets whether the first run is a key run; First requires startKeys to
            // be non-empty.
            FKey16 jacquardKey = startKeys.First();

            Boolean make = jacquardKey.Key > 0;

            Int32 startPositionRange = 0;

            Int32 lengthRange = default(Int32);

            for (Int32 i = 0;
                i <= startKeys.Count - 1;
                i += 1) {
                if (make) {
                    FKey16 current = startKeys[i];
                    make = current.Key > 0;
                    if (make) {
                        lengthRange = lengthRange + 1;
                        continue;
                    }

                    XRange rangeInfo = recipe
                        .Clone();

                    rangeInfo.PositionFrom =
                        recipe.PositionFrom + startPositionRange;

                    rangeInfo.PositionTo = recipe.PositionFrom +
                        startPositionRange +
                        lengthRange;

                    // Trims the clone to the side's marker needles before it is returned.
                    this.AssignUsedRange(rangeInfo);

                    // The new run starts at i with length 1, since needle i is its first member.
                    startPositionRange = i;

                    lengthRange = 1;

                    split.Add(rangeInfo);
                } else {
                    FKey16 current = startKeys[i];
                    make = current.Key > 0;
                    if (!make) {
                        lengthRange = lengthRange + 1;
                        continue;
                    }

                    XRange rangeInfo = recipe
                        .Clone();

                    rangeInfo.PositionFrom =
                        recipe.PositionFrom + startPositionRange;

                    rangeInfo.PositionTo = recipe.PositionFrom +
                        startPositionRange +
                        lengthRange;

                    startPositionRange = i;

                    lengthRange = 1;

                    newRange.Add(rangeInfo);
                }
            }

            XRange lastRange = recipe
                .Clone();

            lastRange.PositionFrom = recipe.PositionFrom +
                                     startPositionRange;

            lastRange.PositionTo = recipe.PositionFrom +
                                   startPositionRange +
                                   lengthRange;

            // The last run is closed after the loop in the same way, by the kind of the final key.
            if (!make) {
                newRange
                    .Add(lastRange);
            } else {
                this.AssignUsedRange(lastRange);
                split.Add(lastRange);
            }

            // Keyless runs are searched further from the same row; their results follow the key
            // runs in the returned list.
            foreach (XRange range in newRange)
                split.AddRange(this.GapRowRanges(range,
                    row));

            return split;
        }

        /// <summary>
        /// Picks the tile of the knitting element for a picture side and subtype. Tiles come from
        /// GetTilesOfKe with arguments 2 and NrOfRows - 2 and must have attribute values with the
        /// same picture side; among them the first whose first Needle row carries the subtype's
        /// start symbol wins, for example SleeveMarkerLeft for RoundBase. Without a symbol match,
        /// including subtypes with no listed symbol, the first tile of the side is returned, and
        /// with no tile of the side, null.
        /// </summary>
        private KeTile GetKeTile(
            JacquardPictureSide pictureSide,
            KnittingElementSubTypes subtype, IRegionizedKnittingElementData data) {
            if (data is null) return null;
            List<KeTile> keTile = data
                .GetTilesOfKe(2, data.StateData
                    .NrOfRows - 2).ToList();

            if (!keTile.Any()) return null;
            List<KeTile> possibletLinkedKeTile = keTile.FindAll(
                a => a.AttribValues != null &&
                     a.AttribValues.PictureSide == pictureSide);

            if (possibletLinkedKeTile.Any())
                foreach (KeTile ke in possibletLinkedKeTile) {
                    // Only the first tile row with the Needle symbol is checked; a tile without
                    // such a row is passed over here but can still be the fallback.
                    KeTile.RowData row = ke.RowList.FirstOrDefault(a =>
                        a.SymbolId ==
                        SymbolId.Needle);

                    if (row != null) {
                        IRowData secondKeyStart = data
                            .StateData
                            .GetRowByIndex(row.RowIndex);

                        List<SymbolId> symbolArr = secondKeyStart
                            .GetOrDefault<INeedleDataSymbolId>(
                                NeedleDataKind.SymbolId).ToList();

                        if (subtype == KnittingElementSubTypes.Standard)
                            if (symbolArr
                                .Contains(SymbolId.NeedleArborBreast))
                                return ke;
                        if (subtype ==
                            KnittingElementSubTypes.RoundBase)
                            if (symbolArr
                                .Contains(SymbolId.SleeveMarkerLeft))
                                return ke;
                        if (subtype ==
                            KnittingElementSubTypes.RoundBaseHalf)
                            if (symbolArr
                                .Contains(SymbolId.SleeveMarkerRight))
                                return ke;
                        if (subtype ==
                            KnittingElementSubTypes.Fleecy)
                            if (symbolArr
                                .Contains(SymbolId.FleecyStartLeft))
                                return ke;
                        if (subtype ==
                            KnittingElementSubTypes.FleecyRoundBase)
                            if (symbolArr
                                .Contains(SymbolId
                                    .FleecyRoundBaseStartLeft))
                                return ke;
                        if (subtype ==
                            KnittingElementSubTypes.FleecyRoundBaseHalf)
                            if (symbolArr
                                .Contains(SymbolId
                                    .FleecyRoundBaseHalfStartLeft))
                                return ke;
                    }
                }

            if (possibletLinkedKeTile.Count>=1) {
                    return possibletLinkedKeTile.ElementAt(0);
            }

            return null;
        }

        /// <summary>
        /// Cuts one row into segments of equal per-needle subtype, starting at needle 0 or where
        /// the type changes, and keeps segments whose type qualifies, that do not match a selection
        /// range of the row exactly, and that still have at least CountNetNeedles countable needles
        /// after ReAssignUsedRange. Kept segments are trimmed by AssignUsedRange and added to
        /// foundJacquardRanges. Example: types E, E, S, S, S, R, R, E over eight needles give
        /// starts 2, 5 and 7, so segments 2 to 4 and 5 to 6, with 7 skipped as Empty.
        /// </summary>
        private void MakeEncodeActionsForRowRange(
            IRowData row,
            FKey16[] jacquardKeysPerNeedle,
            KnittingElementSubTypes[] jacquardTypePerNeedle) {
            if (row is null) return;
            List<Int32> selectToolSidePositions = new List<Int32>();

            // A row whose first needle has a type gets a start at 0; later starts are added where
            // the type differs from the needle before.
            KnittingElementSubTypes lastType = jacquardTypePerNeedle[0];

            if (lastType != KnittingElementSubTypes.Empty)
                selectToolSidePositions.Add(0);

            // desRegion is set here for this row; the region check and the helpers called below
            // read it.
            this.desRegion = this.StateData is IDesignStateData des
                ? des.GetRegionByRowIndex(row.RowIndex)
                : null;

            if (this.desRegion is null) return;

            for (Int32 i = 1;
                i <= this.StateData.NrOfNeedles - 1;
                i += 1) {
                if (jacquardTypePerNeedle[i] != lastType) {
                    selectToolSidePositions.Add(i);
                    lastType = jacquardTypePerNeedle[i];
                }
            }

            // Now we get all ranges with  selected needles
            List<Lanvemex.Components.Data.Span<Int32>> selectedRanges = row.GetSelectionRanges(true).ToList();

            for (Int32 i = 0;
                i <= selectToolSidePositions.Count - 1;
                i += 1) {
                Int32 beginPos = selectToolSidePositions[i];

                if (jacquardTypePerNeedle[beginPos] ==
                    KnittingElementSubTypes.Empty) continue;

                XRange rangeInfo = new XRange();

                rangeInfo.PositionFrom = beginPos;

                // A segment ends just before the next start, and the last one at the final needle.
                if (i < selectToolSidePositions.Count - 1)
                    rangeInfo.PositionTo =
                        selectToolSidePositions[i + 1] - 1;
                else
                    rangeInfo.PositionTo = this.StateData.NrOfNeedles - 1;

                // A segment that matches a selection range exactly, start and end, is left out.
                if (selectedRanges.Any(a =>
                    a.Start == rangeInfo.PositionFrom &&
                    a.Start + a.Count - 1 == rangeInfo.PositionTo)) continue;

                // Since && binds tighter than ||, the Programming mode condition applies only to
                // JerseySnapFront; the other listed subtypes qualify in any mode, and Fleecy is
                // not among them.
                if (jacquardTypePerNeedle[beginPos] ==
                    KnittingElementSubTypes.Standard ||
                    jacquardTypePerNeedle[beginPos] ==
                    KnittingElementSubTypes.RoundBase ||
                    jacquardTypePerNeedle[beginPos] ==
                    KnittingElementSubTypes.RoundBaseHalf ||
                    jacquardTypePerNeedle[beginPos] ==
                    KnittingElementSubTypes.FleecyRoundBase ||
                    jacquardTypePerNeedle[beginPos] ==
                    KnittingElementSubTypes.FleecyRoundBaseHalf ||
                    this.desRegion.Mode == RegionMode.Programming &&
                    jacquardTypePerNeedle[beginPos] ==
                    KnittingElementSubTypes.JerseySnapFront) {
                    rangeInfo.JacquardKey =
                        jacquardKeysPerNeedle[beginPos];

                    rangeInfo.RowInPattern = row;

                    rangeInfo.JacquardType =
                        jacquardTypePerNeedle[beginPos];

                    // The picture side comes from the jacquard table entry of the key at the
                    // segment's first needle.
                    rangeInfo.PictureSide = this.tableJacquard
                        .Get(new Key16(rangeInfo.JacquardKey.Key)).PictureSide;

                    this.ReAssignUsedRange(rangeInfo);
                    Int32 realNeedles = this.CountRealNeedles(rangeInfo);

                    // The count is taken after the selection trim but before AssignUsedRange.
                    if (realNeedles >= this.CountNetNeedles) {
                        this.AssignUsedRange(rangeInfo);
                        this.foundJacquardRanges.Add(rangeInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Finds rows by walking the stop control ranges from the one holding rowInPattern, taking
        /// one row that is not cut from each range until sum rows are found. With useControlData
        /// the walk goes to earlier ranges, takes the last uncut row of each and reverses the list
        /// into ascending order; otherwise it goes to later ranges, takes the first uncut row of
        /// each and stops early when the ranges run out. Ranges with only cut rows add nothing.
        /// </summary>
        private List<IRowData> GetEndRowsOfJacquard(
            IRowData rowInPattern, Int32 sum,
            Boolean useControlData) {
            List<IRowData> cols = new List<IRowData>();
            // FindIndex gives -1 when no range holds the row, so the forward walk then starts at
            // the first range.
            Int32 counter = this.controlData.FindIndex(a =>
                rowInPattern.RowIndex >= a.FromRow &&
                rowInPattern.RowIndex <= a.ToRow);

            if (useControlData) {
                // The first range has no earlier range, so the result is empty.
                if (counter == 0) return cols;

                Int32 count2 = 0;

                while (count2 < sum) {
                    if (counter == 0) {
                        cols.Reverse();
                        return cols;
                    }

                    counter = counter - 1;

                    if (counter < 0) continue;
                    ControlDataRange cl = this.controlData.ElementAt(counter);

                    Int32 rowIdx = cl.ToRow;

                    while (rowIdx >= cl.FromRow) {
                        rowInPattern = this.StateData.GetRowByIndex(rowIdx);

                        if (rowInPattern.IsNotCut()) {
                            cols.Add(rowInPattern);
                            count2 = count2 + 1;
                            break;
                        }

                        rowIdx = rowIdx - 1;
                    }
                }

                cols.Reverse();
            } else {
                Int32 count = 0;

                while (count < sum) {
                    counter = counter + 1;
                    // Stops when no later range is left, so fewer than sum rows can come back.
                    if (counter >= this.controlData.Count) break;
                    ControlDataRange range =
                        this.controlData.ElementAt(counter);

                    Int32 rowIdx = range.FromRow;

                    while (rowIdx <= range.ToRow) {
                        rowInPattern = this.StateData.GetRowByIndex(rowIdx);

                        if (rowInPattern.IsNotCut()) {
                            cols.Add(rowInPattern);
                            count = count + 1;
                            break;
                        }

                        rowIdx = rowIdx + 1;
                    }
                }
            }

            return cols;
        }

        /// <summary>
        /// Decides whether needles StartPosition to EndPosition of a row count as selected for
        /// writing. With selection off every row counts. Otherwise the span may hold at most one
        /// distinct front color index with a key above 0, and a front picture side needs a front
        /// Needle action and a rear Wait somewhere in the span, other sides a rear NeedleAndThread
        /// and a front Wait. Example: front color keys 3, 3 and 5 give two distinct keys, so the
        /// row is rejected.
        /// </summary>
        private Boolean IsRowInSelection(IRowData row, Int32 StartPosition,
            Int32 EndPosition, JacquardPictureSide PictureSide) {
            if (!this.UseSelection) return true;
            if (row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind
                        .ColorIndexesFront).Skip(StartPosition)
                    .Take(EndPosition - StartPosition + 1).ToList()
                    .FindAll(a => a.Key > 0).ToHashSet()
                    .Count > 1)
                return false;

            INeedleDataNeedleActionFront nafrow =
                row.GetOrDefault<INeedleDataNeedleActionFront>(
                    NeedleDataKind
                        .NeedleActionsFront);

            INeedleDataNeedleActionRear narrow =
                row.GetOrDefault<INeedleDataNeedleActionRear>(
                    NeedleDataKind
                        .NeedleActionsRear);

            if (PictureSide == JacquardPictureSide.Front ||
                PictureSide == JacquardPictureSide.FrontToolSide) {
                if (nafrow.Skip(StartPosition)
                    .Take(EndPosition - StartPosition + 1)
                    .ToHashSet().Any(a => a == NeedleActionId.Needle) &&
                    narrow.Skip(StartPosition)
                        .Take(EndPosition - StartPosition + 1).ToHashSet()
                        .Any(a => a == NeedleActionId.Wait))
                    return true;
            } else if (narrow.Skip(StartPosition)
                .Take(EndPosition - StartPosition + 1).ToHashSet()
                .Any(a => a == NeedleActionId.NeedleAndThread) &&
                       nafrow.Skip(StartPosition)
                           .Take(EndPosition - StartPosition + 1).ToHashSet()
                           .Any(a => a == NeedleActionId.Wait)) {
                return true;
            }

            return false;
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Inclusive span of row indexes; a row belongs to it when From &lt;= index &lt;= To.
        /// </summary>
        private sealed class TRange {
            #region Properties

            public Int32 FromRowIndex { get; set; }

            public Int32 ToRowIndex { get; set; }

            #endregion
        }

        /// <summary>
        /// One segment of needles PositionFrom to PositionTo in RowInPattern, treated as inclusive
        /// by the fills, with its jacquard key, subtype and picture side, plus the gap rows to
        /// fill.
        /// </summary>
        private sealed class XRange {
            #region Properties

            /// <summary>
            /// A fill list, even an empty one, sends the segment to UseJacquardRange, where an
            /// empty list writes nothing; null sends it to EncodeAction.
            /// </summary>
            public Boolean IsJacquard {
                get { return this.RowsToFillWithNeedleActions != null; }
            }

            public FKey16 JacquardKey { get; set; }

            public KnittingElementSubTypes JacquardType { get; set; }

            public JacquardPictureSide PictureSide { get; set; }

            public Int32 PositionFrom { get; set; }

            public Int32 PositionTo { get; set; }

            public IRowData RowInPattern { get; set; }

            public List<IRowData> RowsToFillWithNeedleActions { get; set; }

            #endregion

            #region Methods

            /// <summary>
            /// MemberwiseClone copies fields shallowly, so clones share RowInPattern and the
            /// RowsToFillWithNeedleActions list.
            /// </summary>
            public XRange Clone() {
                return this.MemberwiseClone() as XRange;
            }

            #endregion
        }

        /// <summary>
        /// Per-needle data of one jacquard row, with arrays indexed by needle; IsLastInRange marks
        /// the last row of a run of consecutive jacquard rows.
        /// </summary>
        private sealed class Intersection {
            #region Properties

            public FKey16[] IntersectionJacquardKey { get; set; }

            public KnittingElementSubTypes[] IntersectionJacquardType { get; set; }

            public FKey16[] IntersectionKeKey { get; set; }

            public Boolean IsLastInRange { get; set; }

            public IRowData Row { get; set; }

            #endregion
        }

        #endregion
    }
}
