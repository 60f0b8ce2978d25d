/*
 * Finds the rows of the pattern state to edit, collects in each row the runs of columns whose
 * front colour key is a start key, and compares each run with the same-coloured runs of the next
 * row to compute border strips that then get a plating colour. Process drives a fixed order:
 * FindEditingRanges fills rowRanges, SetCarriageData fills changesLeft, SetCarriageDirection
 * records an alternating direction per row, the plating colour table is loaded, CheckLeft turns
 * overlapping runs into trimmed strips in changesRight, and CheckRight writes a matching or newly
 * assigned plating colour key into the front and rear colour indexes. Carriage direction and the
 * two step widths decide which side of each overlap becomes a strip and how far it is shortened.
 * Warnings and information gathered in messages are published at the end by OutputResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex
{
    /// <summary>
    /// Configured through its properties and run through Process; the intermediate results live in
    /// the private lists below and are shared by the private methods.
    /// </summary>
    internal sealed class PlatingBorderDesign : IPlatingBorderDesign
    {
        /// <summary>
        /// Carriage control data per row index for every row in rowRanges, after
        /// SetCarriageDirection has rewritten its instruction; the value is null for rows without
        /// carriage data. CheckLeft looks up the row of each run here.
        /// </summary>
        private readonly Dictionary<int, IControlDataCarriageDirection> carriageDirections = new Dictionary<int, IControlDataCarriageDirection>();

        // used to save the part at current row where the color has to change
        private readonly List<Part> changesLeft = new List<Part>();

        // used to save the part at current row where the color has to change
        private readonly List<Part> changesRight = new List<Part>();

        // used to display errors
        private readonly List<IEvidenceMessageBase> messages = new List<IEvidenceMessageBase>();

        // used to calculate the start and end rowindex for this border
        private readonly List<RowRange> rowRanges = new List<RowRange>();

        /// <summary>
        /// Plating colour table, assigned by Process before CheckLeft; ChangeBorder, CheckRight,
        /// GetKey and HaveSameColor read component colours (GetYcColors) from it, so they must not
        /// run before it is set.
        /// </summary>
        private ITablePlatingColor tableColor;

        /// <summary>
        /// Builds the search query attached to the information message when GetKey fills an empty
        /// plating colour.
        /// </summary>
        private ISearchQueryBuilder searchQueryBuilder = DependencyInjectionFactory.GetInstance<ISearchQueryBuilder>();

        /// <summary>
        /// When true, SetCarriageDirection writes the alternated direction back into each row's
        /// carriage data; when false it only records it in carriageDirections.
        /// </summary>
        public bool DoSetCarriageDirection { get; set; }

        /// <summary>
        /// Direction of the first row in the first range; CheckLeft also uses it in place of a
        /// row's own direction whenever that row has carriage data.
        /// </summary>
        public CarriageDirection StartCarriageDirection { get; set; }

        public IStateDataBase StateData { get; set; }

        /// <summary>
        /// Added to the start of strips that CheckLeft builds when the carriage runs right to left.
        /// </summary>
        public int StepWidthLeft { get; set; }

        /// <summary>
        /// Subtracted from the end of strips that CheckLeft builds when the carriage runs left to
        /// right.
        /// </summary>
        public int StepWidthRight { get; set; }

        /// <summary>
        /// When true, rows come from the selection and LimitToSelection trims strips to selected
        /// columns; when false, rows are grouped by region start keys.
        /// </summary>
        public bool UseSelection { get; set; }

        /// <inheritdoc />
        public void Process()
        {
            // Only messages is reset here; the two warnings below end the run early after
            // publishing.
            this.messages.Clear();

            if (this.UseSelection && !this.StateData.IsNeedleColumnSelected)
            {
                this.messages.Add(new WarningNoColumnSelected());
                this.OutputResult();
                return;
            }

            // Fills rowRanges with inclusive row index ranges; it adds nothing when no row
            // qualifies.
            this.FindEditingRanges(this.UseSelection);

            // Check if we have any ranges to process
            if (this.rowRanges == null || !this.rowRanges.Any())
            {
                this.messages.Add(new WarningNoRangeFound());
                this.OutputResult();
                return;
            }

            // First pass over every row of every range, so changesLeft holds the runs of all rows
            // before CheckLeft compares any row with the next one.
            foreach (RowRange rowTo in this.rowRanges)
            {
                int rowFrom = rowTo.FromRowIndex;
                int rowCounterEnd = rowTo.ToRowIndex;

                for (int rowCounter = rowFrom; rowCounter <= rowCounterEnd; rowCounter += 1)
                {
                    this.SetCarriageData(rowCounter);
                }
            }

            // Directions alternate over the rows in range order, starting with
            // StartCarriageDirection; this must run before CheckLeft, which reads
            // carriageDirections.
            this.SetCarriageDirection(this.StartCarriageDirection, this.DoSetCarriageDirection);
            ITableColor tableColorSF = this.StateData.FindTableData().TableOf<ITableColor>(TableKind.Color);
            ITablePlatingColor tableColorParent = this.StateData.FindTableData().TableOf<ITablePlatingColor>(TableKind.PlatingColor);

            // Assigned only after the row scan; CheckLeft and CheckRight are the first users of
            // the table.
            this.tableColor = tableColorParent;

            // find the changes in start and end at each start row
            foreach (Part c in this.changesLeft)
            {
                // CheckLeft only reads changesLeft and appends strips to changesRight, so
                // changesRight is complete before the recolouring loop below starts.
                this.CheckLeft(c);
            }

            foreach (Part c in this.changesRight)
            {
                // Strips are recoloured in list order, so a later strip of the same row overwrites
                // any columns it shares with an earlier one.
                this.CheckRight(c);
            }

            this.OutputResult();
        }

        /// <summary>
        /// Walks every row of rowRanges in order and gives each the current direction, flipping
        /// between LeftToRight and RightToLeft after each row, across range boundaries too.
        /// Example: start LeftToRight with ranges 2–3 and 7–7 gives row 2 LeftToRight, row 3
        /// RightToLeft, row 7 LeftToRight. Any other start value is never flipped.
        /// </summary>
        private void SetCarriageDirection(CarriageDirection initialDirection, bool setDirection)
        {
            this.carriageDirections.Clear();

            foreach (RowRange rowrange in this.rowRanges)
            {
                int rowCounter = rowrange.FromRowIndex;
                while (rowCounter <= rowrange.ToRowIndex)
                {
                    IRowData row = this.StateData.GetRowByIndex(rowCounter);
                    var carriageDirectionValue = row.GetOrDefault<IControlDataCarriageDirection>(ControlDataKind.CarriageDirection);

                    // Stored before the null check so rows without carriage data still get an
                    // entry, which the dictionary lookup in CheckLeft needs.
                    this.carriageDirections[rowCounter] = carriageDirectionValue;

                    if (carriageDirectionValue != null)
                    {
                        // The instruction is changed on a writeable copy; the row itself changes
                        // only when setDirection asks for it.
                        IControlDataCarriageDirectionRw rw = carriageDirectionValue.GetWriteable();
                        rw.CarriageDirectionInstruction = initialDirection;
                        this.carriageDirections[rowCounter] = rw as IControlDataCarriageDirection;
                        if (setDirection)
                        {
                            row.Set(ControlDataKind.CarriageDirection, rw);
                        }
                    }

                    // the carriage changes its direction at each row
                    if (initialDirection == CarriageDirection.LeftToRight)
                    {
                        initialDirection = CarriageDirection.RightToLeft;
                    }
                    else if (initialDirection == CarriageDirection.RightToLeft)
                    {
                        initialDirection = CarriageDirection.LeftToRight;
                    }

                    rowCounter += 1;
                }
            }
        }

        /// <summary>
        /// Splits the row's front colour indexes into runs of equal keys and keeps the runs whose
        /// key is a start key as Parts in changesLeft, with inclusive bounds and the keys just left
        /// and right of the run. Example: keys 0,0,S,S,C,C with S a start key give run starts 2 and
        /// 4; the run at 2 becomes a Part 2–3 with left neighbour 0 and right neighbour C.
        /// </summary>
        private void SetCarriageData(int rowCounter)
        {
            IRowData currentRow = this.StateData.GetRowByIndex(rowCounter);
            INeedleDataColorIndexFront colorIndex = currentRow.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);

            List<int> positions = new List<int>();
            Key16 previousKey = colorIndex.GetAt(0);

            // find changes of start and end in row

            if (previousKey.Key != 0)
            {
                // A leading run of key 0 is not counted as a run start; any other key at column 0
                // is.
                positions.Add(0);
            }

            // Records each column where the key differs from the previous run's key, so positions
            // holds the first column of every later run.
            for (int col = 1; col <= colorIndex.Length; col++)
            {
                Key16 currentKey = colorIndex.GetAt(col);
                if (currentKey.Key != previousKey.Key)
                {
                    positions.Add(col);
                    previousKey = currentKey;
                }
            }

            var partsx = new List<Part>();

            for (var i = 0; i < positions.Count; i++)
            {
                int position = positions[i];
                if (colorIndex.GetAt(position).IsStart())
                {
                    int end;
                    // A run ends one column before the next run starts; the last run extends to
                    // the last needle.
                    end = i < positions.Count - 1
                        ? positions[i + 1] - 1
                        : this.StateData.NrOfNeedles - 1;

                    var changePart = new Part();
                    changePart.PositionFrom = position;
                    changePart.PositionTo = end;
                    changePart.ColorKey = colorIndex.GetAt(position);
                    changePart.Row = currentRow;
                    changePart.PositionIndex = 1;
                    // A run starting at column 0 has nothing to its left, so its left neighbour is
                    // key 0.
                    changePart.ColorKeyLeftNeighbor = new Key16(0);
                    if (changePart.PositionFrom >= 1)
                    {
                        changePart.ColorKeyLeftNeighbor = colorIndex.GetAt(changePart.PositionFrom - 1);
                    }

                    // The right neighbour is read only while PositionTo is below the index length;
                    // otherwise it keeps its default.
                    if (changePart.PositionTo < colorIndex.Length)
                    {
                        changePart.ColorKeyRigthNeighbor = colorIndex.GetAt(changePart.PositionTo + 1);
                    }

                    partsx.Add(changePart);
                }
            }

            // With several runs, PositionIndex numbers them 1, 2, ... from left to right; a single
            // run keeps PositionIndex 1.
            if (partsx.Count > 1)
            {
                int newColorCounter = 1;
                foreach (Part part in partsx)
                {
                    part.PositionIndex = newColorCounter;
                    this.changesLeft.Add(part);
                    newColorCounter += 1;
                }
            }
            else if (partsx.Count == 1)
            {
                // there is only one change, so no further check is needed
                this.changesLeft.Add(partsx.First());
            }
        }

        // find changes of Edit ranges
        private void FindEditingRanges(bool selected)
        {
            // Qualifying rows are collected in the order of StateData.Rows and then grouped into
            // ranges of consecutive row indexes.
            List<IRowData> rowlist = new List<IRowData>();

            // check for changes only at selected columns
            if (selected)
            {
                foreach (IRowData currentRow in this.StateData.Rows)
                {
                    var selection = currentRow.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);

                    // A selected row qualifies when any of its front colour keys is a start key.
                    if (currentRow.IsSelected)
                    {
                        var colorIndexFront = currentRow.GetOrDefault<INeedleDataColorIndex>(NeedleDataKind.ColorIndexesFront);
                        if (colorIndexFront.Any(key => key.IsStart()))
                        {
                            rowlist.Add(currentRow);
                        }
                    }
                    else
                    {
                        // For other rows the window spans from the smallest to the largest
                        // selected position, combining selected columns (ColumnNumber - 1 turns
                        // the number into an index) with the row's own selection flags. With
                        // nothing selected, start stays int.MaxValue, length becomes negative and
                        // Take yields nothing, so the row is left out.
                        var start = int.MaxValue;
                        var end = 0;

                        if (this.StateData.Columns.Any(c => c.IsSelected))
                        {
                            start = Math.Min(start, this.StateData.Columns.First(c => c.IsSelected).ColumnNumber - 1);
                            end = Math.Max(end, this.StateData.Columns.Last(c => c.IsSelected).ColumnNumber - 1);
                        }

                        if (selection.Any(s => s.HasFlag(SelectionKind.Selection)))
                        {
                            start = Math.Min(start, selection.IndexOf(selection.First(s => s.HasFlag(SelectionKind.Selection))));
                            end = Math.Max(end, selection.LastIndexOf(selection.Last(s => s.HasFlag(SelectionKind.Selection))));
                        }

                        // Take(length) reads end - start keys from index start. Example: selected
                        // indexes 4 to 9 give start 4 and length 5, so indexes 4 to 8 are checked.
                        var length = end - start;

                        var colorIndexFront = currentRow.GetOrDefault<INeedleDataColorIndex>(NeedleDataKind.ColorIndexesFront);
                        if (colorIndexFront.Skip(start).Take(length).Any(key => key.IsStart()))
                        {
                            rowlist.Add(currentRow);
                        }
                    }
                }

                if (!rowlist.Any())
                {
                    return;
                }

                if (rowlist.Count == 1)
                {
                    var rowRangeTmp = new RowRange();
                    rowRangeTmp.FromRowIndex = rowlist.First().RowIndex;
                    rowRangeTmp.ToRowIndex = rowlist.First().RowIndex;
                    this.rowRanges.Add(rowRangeTmp);
                    return;
                }

                // split the found rows into ranges of consecutive rows
                int rangeStart = rowlist.First().RowIndex;
                // A gap in row indexes closes the open range at the previous row and opens a new
                // one. Example: rows 3, 4, 5, 8 give range 3–5 here and 8–8 after the loop.
                for (int i = 1; i < rowlist.Count; i++)
                {
                    if (rowlist[i].RowIndex != rowlist[i - 1].RowIndex + 1)
                    {
                        var rowRange = new RowRange();
                        rowRange.FromRowIndex = rangeStart;
                        rowRange.ToRowIndex = rowlist[i - 1].RowIndex;
                        this.rowRanges.Add(rowRange);
                        rangeStart = rowlist[i].RowIndex;
                    }
                }

                // The loop closes ranges only at gaps, so the range still open after it is added
                // here.
                var lastRange = new RowRange();
                lastRange.FromRowIndex = rangeStart;
                lastRange.ToRowIndex = rowlist.Last().RowIndex;
                this.rowRanges.Add(lastRange);
            }
            else
            {
                // find the next START key at all rows
                var startKeys = this.StateData.Regions.OfType<IDesignRegionData>().Select(fkr => fkr.StartDataRef.StartElementKeyOrId.Key);
                // Without selection, the ranges are the runs of rows whose KeKeys contain none of
                // the start element keys of the design regions. The open range spans to the last
                // row until a row with such a key closes it. Example: with 5 rows where only row 2
                // has such a key, the result is 0–1 and 3–4.
                var rowTo = new RowRange();
                rowTo.FromRowIndex = 0;
                rowTo.ToRowIndex = this.StateData.NrOfRows - 1;

                List<IRowData> rl = this.StateData.Rows.ToList();
                // Row 0 is read before the loop, so this branch expects at least one row. If row 0
                // has a start key, the initial range is never added; only a later switch to rows
                // without such keys opens one.
                bool lold = rl[0].GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).Any(startKeys.Contains);

                bool lnew = lold;

                for (int i = 1; i < this.StateData.NrOfRows; i++)
                {
                    lnew = rl[i].GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).Any(startKeys.Contains);

                    if (lold != lnew)
                    {
                        if (lnew)
                        {
                            rowTo.ToRowIndex = i - 1;
                            this.rowRanges.Add(rowTo);
                        }
                        else
                        {
                            rowTo = new RowRange();
                            rowTo.FromRowIndex = i;
                            rowTo.ToRowIndex = this.StateData.NrOfRows - 1;
                        }

                        lold = lnew;
                    }
                }

                // if there are no starts anymore, add this range to the list
                if (!lnew)
                {
                    // A trailing run of rows without start keys is still open and is added here;
                    // with a single row the loop never runs and lnew keeps row 0's result.
                    this.rowRanges.Add(rowTo);
                }
            }
        }

        /// <summary>
        /// Shrinks a strip from the end chosen by IsLeft: PositionTo when false, PositionFrom when
        /// true; rows without any start key are left alone. The first scan pulls the bound in once
        /// for each same-colour start key met before a start key of another colour; the second then
        /// drops end columns until one whose colour, or for a start key its first component, is
        /// among the strip colour's components.
        /// </summary>
        private void ChangeBorder(Part change)
        {
            int position;

            IEnumerable<Key16> rowKeys = change.Row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
            if (!rowKeys.Any(key => key.IsStart()))
            {
                return;
            }

            INeedleDataColorIndexFront colorIndices = change.Row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);

            // Component colours of the strip's own colour; the second scan keeps the bound at the
            // first column whose colour is in this set.
            var partColorKeys = this.tableColor[change.ColorKey].GetYcColors;

            if (!change.IsLeft)
            {
                for (position = change.PositionTo; position >= change.PositionFrom; position--)
                {
                    Key16 colorKey = colorIndices.GetAt(position);
                    if (colorKey.IsStart())
                    {
                        if (!this.HaveSameColor(change.ColorKey, colorKey))
                        {
                            break;
                        }

                        // The scan position moves on every column while the bound moves only on
                        // same-colour start keys, so other keys are passed over without trimming.
                        change.PositionTo = change.PositionTo - 1;
                    }
                }

                for (position = change.PositionTo; position >= change.PositionFrom; position--)
                {
                    Key16 colorKey = colorIndices.GetAt(position);
                    if (colorKey.IsStart())
                    {
                        // some start keys have more than one color key
                        colorKey = this.tableColor[colorKey].GetYcColors.First();
                    }

                    if (partColorKeys.Contains(colorKey))
                    {
                        break;
                    }

                    // Here bound and position move together, so the bound stops on the first
                    // column from the end that belongs to the strip's colour; if none does,
                    // PositionTo ends at PositionFrom - 1 and Length is 0.
                    change.PositionTo = change.PositionTo - 1;
                }
            }
            else
            {
                // Mirror of the branch above, moving PositionFrom rightwards instead of PositionTo
                // leftwards.
                for (position = change.PositionFrom; position <= change.PositionTo; position++)
                {
                    Key16 colorKey = colorIndices.GetAt(position);
                    if (colorKey.IsStart())
                    {
                        if (!this.HaveSameColor(change.ColorKey, colorKey))
                        {
                            break;
                        }

                        change.PositionFrom = change.PositionFrom + 1;
                    }
                }

                for (position = change.PositionFrom; position <= change.PositionTo; position++)
                {
                    Key16 colorKey = colorIndices.GetAt(position);
                    if (colorKey.IsStart())
                    {
                        // some start keys have more than one color key
                        colorKey = this.tableColor[colorKey].GetYcColors.First();
                    }

                    if (partColorKeys.Contains(colorKey))
                    {
                        break;
                    }

                    change.PositionFrom = change.PositionFrom + 1;
                }
            }
        }

        /// <summary>
        /// Trims the same end as ChangeBorder until it reaches a selected column; the other end is
        /// not touched. When the row has selection flags, a column counts if it has the flag or is
        /// a selected column; otherwise only selected columns count, and with neither the strip is
        /// unchanged. If no column in the strip counts, the loop empties it to Length 0, so
        /// CheckLeft drops it.
        /// </summary>
        private void LimitToSelection(Part change)
        {
            int position;

            if (!this.UseSelection)
            {
                return;
            }

            // Indexed by needle position below, so it needs an entry for every position the strip
            // covers.
            List<IColumnData> columns = this.StateData.Columns.ToList();

            if (change.Row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).Any(s => s.HasFlag(SelectionKind.Selection)))
            {
                INeedleDataSelection selection = change.Row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
                if (!change.IsLeft)
                {
                    for (position = change.PositionTo; position >= change.PositionFrom; position--)
                    {
                        if (selection.GetAt(position).HasFlag(SelectionKind.Selection) || columns[position].IsSelected)
                        {
                            break;
                        }

                        change.PositionTo = change.PositionTo - 1;
                    }
                }
                else
                {
                    for (position = change.PositionFrom; position <= change.PositionTo; position++)
                    {
                        if (selection.GetAt(position).HasFlag(SelectionKind.Selection) || columns[position].IsSelected)
                        {
                            break;
                        }

                        change.PositionFrom = change.PositionFrom + 1;
                    }
                }
            }
            else if (this.StateData.Columns.Any(c => c.IsSelected))
            {
                if (!change.IsLeft)
                {
                    for (position = change.PositionTo; position >= change.PositionFrom; position--)
                    {
                        if (columns[position].IsSelected)
                        {
                            break;
                        }

                        change.PositionTo = change.PositionTo - 1;
                    }
                }
                else
                {
                    for (position = change.PositionFrom; position <= change.PositionTo; position++)
                    {
                        if (columns[position].IsSelected)
                        {
                            break;
                        }

                        change.PositionFrom = change.PositionFrom + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Compares a run with every run of the next row that has the same colour key and, for each
        /// that overlaps it, builds a strip covering where the two runs differ on one side, chosen
        /// by carriage direction. Each strip is trimmed by LimitToSelection, then ChangeBorder, and
        /// kept in changesRight only if it is not empty.
        /// </summary>
        private void CheckLeft(Part change)
        {
            // Looked up by row index; every run comes from a row in rowRanges, and
            // SetCarriageDirection has given each such row an entry.
            CarriageDirection direction = this.carriageDirections[change.Row.RowIndex].CarriageDirectionInstruction;

            foreach (Part nextChange in this.changesLeft)
            {
                if (nextChange.Row.RowIndex == change.Row.RowIndex + 1)
                {
                    if (nextChange.ColorKey.Key == change.ColorKey.Key)
                    {
                        // When the row has carriage data, StartCarriageDirection replaces the
                        // row's alternated direction for this comparison.
                        if (this.carriageDirections[change.Row.RowIndex] != null)
                        {
                            direction = this.StartCarriageDirection;
                        }

                        if (direction == CarriageDirection.LeftToRight)
                        {
                            // Next run reaches further right: the strip lies on this row, from
                            // just past this run to the next run's end less StepWidthRight.
                            // Example: this run 10–20, next 12–25, StepWidthRight 2 give 21–23 on
                            // this row.
                            if (nextChange.PositionTo > change.PositionTo)
                            {
                                if (nextChange.PositionFrom <= change.PositionTo)
                                {
                                    var changeLeft = new Part();
                                    changeLeft.PositionFrom = change.PositionTo + 1;
                                    changeLeft.PositionTo = nextChange.PositionTo - this.StepWidthRight;
                                    changeLeft.Row = change.Row;
                                    changeLeft.ColorKey = change.ColorKey;
                                    changeLeft.ColorKeyLeftNeighbor = change.ColorKeyLeftNeighbor;
                                    changeLeft.ColorKeyRigthNeighbor = change.ColorKeyRigthNeighbor;
                                    changeLeft.IsLeft = true;
                                    this.LimitToSelection(changeLeft);
                                    this.ChangeBorder(changeLeft);
                                    if (changeLeft.Length > 0)
                                    {
                                        this.changesRight.Add(changeLeft);
                                    }
                                }
                            }

                            // Next run ends earlier: the strip lies on the next row, from just
                            // past the next run to this run's end less StepWidthRight, and takes
                            // the next run's neighbours. Example: this run 10–20, next 8–15,
                            // StepWidthRight 2 give 16–18 on the next row.
                            if (nextChange.PositionTo < change.PositionTo)
                            {
                                if (nextChange.PositionTo >= change.PositionFrom)
                                {
                                    var changeRight = new Part();
                                    changeRight.PositionFrom = nextChange.PositionTo + 1;
                                    changeRight.PositionTo = change.PositionTo - this.StepWidthRight;
                                    changeRight.Row = nextChange.Row;
                                    changeRight.ColorKey = change.ColorKey;
                                    changeRight.ColorKeyLeftNeighbor = nextChange.ColorKeyLeftNeighbor;
                                    changeRight.ColorKeyRigthNeighbor = nextChange.ColorKeyRigthNeighbor;
                                    changeRight.IsLeft = true;
                                    this.LimitToSelection(changeRight);
                                    this.ChangeBorder(changeRight);
                                    if (changeRight.Length > 0)
                                    {
                                        this.changesRight.Add(changeRight);
                                    }
                                }
                            }
                        }
                        else if (direction == CarriageDirection.RightToLeft)
                        {
                            // Next run starts further left: the strip lies on this row from the
                            // next run's start plus StepWidthLeft to just before this run, as dx
                            // makes PositionTo equal change.PositionFrom - 1. Example: this run
                            // 10–20, next 5–15, StepWidthLeft 2 give 7–9, trimmed from its right
                            // end because IsLeft is false.
                            if (nextChange.PositionFrom < change.PositionFrom)
                            {
                                if (nextChange.PositionTo >= change.PositionFrom)
                                {
                                    var changeRl = new Part();
                                    changeRl.PositionFrom = nextChange.PositionFrom + this.StepWidthLeft;
                                    int dx = change.PositionFrom - changeRl.PositionFrom;
                                    changeRl.PositionTo = changeRl.PositionFrom + dx - 1;
                                    changeRl.Row = change.Row;
                                    changeRl.ColorKey = change.ColorKey;
                                    changeRl.ColorKeyLeftNeighbor = change.ColorKeyLeftNeighbor;
                                    changeRl.ColorKeyRigthNeighbor = change.ColorKeyRigthNeighbor;
                                    changeRl.IsLeft = false;
                                    this.LimitToSelection(changeRl);
                                    this.ChangeBorder(changeRl);
                                    if (changeRl.Length > 0)
                                    {
                                        this.changesRight.Add(changeRl);
                                    }
                                }
                            }

                            // Next run starts further right: the strip lies on the next row from
                            // this run's start plus StepWidthLeft to just before the next run.
                            // Example: this run 10–20, next 14–25, StepWidthLeft 2 give 12–13 on
                            // the next row.
                            if (nextChange.PositionFrom > change.PositionFrom)
                            {
                                if (nextChange.PositionFrom <= change.PositionTo)
                                {
                                    var changeLr = new Part();
                                    changeLr.PositionFrom = change.PositionFrom + this.StepWidthLeft;
                                    changeLr.PositionTo = nextChange.PositionFrom - 1;
                                    changeLr.Row = nextChange.Row;
                                    changeLr.ColorKey = change.ColorKey;
                                    changeLr.ColorKeyLeftNeighbor = nextChange.ColorKeyLeftNeighbor;
                                    changeLr.ColorKeyRigthNeighbor = nextChange.ColorKeyRigthNeighbor;
                                    changeLr.IsLeft = true;
                                    this.LimitToSelection(changeLr);
                                    this.ChangeBorder(changeLr);
                                    if (changeLr.Length > 0)
                                    {
                                        this.changesRight.Add(changeLr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recolours one strip: the components of its colour are reordered so the neighbour on the
        /// trimmed side comes first, GetKey finds or fills the plating colour with exactly that
        /// order, and its key goes into every column of the strip. Strips with the empty key, a
        /// neighbour that is not one of the components, or no resulting key are left unchanged.
        /// </summary>
        private void CheckRight(Part change)
        {
            if (change.ColorKey.Key == Key16.Empty.Key)
            {
                return;
            }

            // ToArray gives a local array that AreNeghboursValid may reorder in place.
            Key16[] neighDourKeys = this.tableColor[change.ColorKey].GetYcColors.ToArray();
            // The neighbour on the side given by IsLeft decides which component must come first.
            Key16 neighbor = change.IsLeft ? change.ColorKeyLeftNeighbor : change.ColorKeyRigthNeighbor;
            if (!this.AreNeghboursValid(neighDourKeys, neighbor))
            {
                return;
            }

            // get color that I want to change to
            Key16 newKey = this.GetKey(neighDourKeys);

            // no color key found
            if (newKey.Key == Key16.Empty.Key)
            {
                return;
            }

            // Both writeable copies get the same key and are set back on the row, so front and
            // rear agree over the strip.
            INeedleDataColorIndexFrontRw frontColorKeys = change.Row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();
            INeedleDataColorIndexRearRw rearColorKeys = change.Row.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).GetWriteable();

            for (int column = change.PositionFrom; column <= change.PositionTo; column++)
            {
                frontColorKeys[column] = newKey;
                rearColorKeys[column] = newKey;
            }

            change.Row.Set(NeedleDataKind.ColorIndexesFront, frontColorKeys);
            change.Row.Set(NeedleDataKind.ColorIndexesRear, rearColorKeys);
        }

        /// <summary>
        /// Returns the first plating colour whose keys match in the same order. Failing that, the
        /// first plating colour with no keys is filled with these keys in order and its key is
        /// returned. If there is none, Empty is returned with a warning.
        /// </summary>
        private Key16 GetKey(Key16[] neighbor)
        {
            // SequenceEqual compares in order, so the order set by AreNeghboursValid matters:
            // components A,B do not match B,A.
            Key16 key = Key16.Empty;
            foreach (ITableItemPlatingColor item in this.tableColor)
            {
                if (item.GetYcColors.SequenceEqual(neighbor))
                {
                    key = item.Key;

                    break;
                }
            }

            if (key.Key == Key16.Empty.Key)
            {
                var useColor = false;
                // Each key is assigned at its position in the array through colorCounter (0, 1,
                // ...) into the table data of the state.
                var colorAss = DependencyInjectionFactory.GetInstance<IColorAssignment>();
                ITableItemPlatingColor firstPlatingColor = this.tableColor.FirstOrDefault(v => !v.GetYcColors.Any());
                if (firstPlatingColor != null)
                {
                    key = firstPlatingColor.Key;

                    useColor = true;

                    var colorCounter = 0;

                    Key16[] colorcolorKeys = neighbor;

                    foreach (Key16 colorFront in colorcolorKeys)
                    {
                        colorAss.AssignPlatingColor(firstPlatingColor.Key, colorFront, colorCounter++, this.StateData.FindTableData());
                    }
                }

                if (useColor)
                {
                    // One message is added per call, so several strips can each add one;
                    // OutputResult publishes them together.
                    this.messages.Add(new InformationPlatingCreateColor(firstPlatingColor.Key, this.StateData, this.searchQueryBuilder.SearchColor(firstPlatingColor.Key)));
                }
                else
                {
                    this.messages.Add(new WarningNoMatchingColorParentFound());
                }
            }

            return key;
        }

        /// <summary>
        /// Moves the neighbour to the front of keys by swapping it with the first entry, and
        /// reports whether it is a component at all. A start-key neighbour is replaced by the first
        /// component, so the order stays as it is. Example: keys A,B,C with neighbour C become
        /// C,B,A; neighbour D returns false and leaves keys unchanged.
        /// </summary>
        private bool AreNeghboursValid(Key16[] keys, Key16 neighbor)
        {
            if (neighbor.IsStart())
            {
                neighbor = keys.First();
            }

            int index = Array.IndexOf(keys, neighbor);
            if (index < 0)
            {
                return false;
            }

            var tmpColorKey = keys[0];
            keys[0] = neighbor;
            keys[index] = tmpColorKey;
            return true;
        }

        /// <summary>
        /// True when every component colour of the first key is also a component of the second;
        /// extra components of the second do not matter. Example: A,B against A,B,C is true, A,B,C
        /// against A,B is false. A key without a table entry gives false.
        /// </summary>
        private bool HaveSameColor(Key16 frommKey, Key16 toKey)
        {
            var fromItem = this.tableColor[frommKey];
            var toItem = this.tableColor[toKey];
            IEnumerable<Key16> fromKeys = fromItem != null ? fromItem.GetYcColors : null;
            IEnumerable<Key16> toKeys = toItem != null ? toItem.GetYcColors : null;

            if (fromKeys == null || toKeys == null)
            {
                return false;
            }

            return !fromKeys.Except(toKeys).Any();
        }

        /// <summary>
        /// Publishes nothing when there are no messages; otherwise a header naming the file
        /// constant goes to the output window first, then each collected message in order.
        /// </summary>
        private void OutputResult()
        {
            if (this.messages.Any())
            {
                ErrorMessage errorMessage = new ErrorMessage(
                    string.Format(
                        string.Format("Tactile Graphic Editor: {0}", LanvemexDataConstants.FileNameFC)));

                EventAggregator.Publish(
                    new OutputWindowMessage(errorMessage),
                    true,
                    "PlatingBorderDesign");

                foreach (IEvidenceMessageBase msg in this.messages)
                {
                    EventAggregator.Publish(new OutputWindowMessage(msg), true, "PlatingBorderDesign");
                }
            }
        }

        /// <summary>
        /// Both bounds are inclusive row indexes.
        /// </summary>
        private sealed class RowRange
        {
            public int FromRowIndex { get; set; }

            public int ToRowIndex { get; set; }
        }

        /// <summary>
        /// A column span of one row with inclusive bounds, its colour key and the keys bordering
        /// the original run. IsLeft picks the end that ChangeBorder and LimitToSelection trim and
        /// the neighbour that CheckRight uses.
        /// </summary>
        private sealed class Part
        {
            public Key16 ColorKey { get; set; }

            public Key16 ColorKeyLeftNeighbor { get; set; }

            public Key16 ColorKeyRigthNeighbor { get; set; }

            public bool IsLeft { get; set; }

            /// <summary>
            /// Inclusive count; trimming can leave PositionTo one below PositionFrom, giving 0, and
            /// CheckLeft keeps only parts with Length above 0.
            /// </summary>
            public int Length => this.PositionTo - this.PositionFrom + 1;

            public int PositionFrom { get; set; }

            /// <summary>
            /// 1-based order of the run among the start-key runs of its row, set by
            /// SetCarriageData.
            /// </summary>
            public int PositionIndex { get; set; }

            public int PositionTo { get; set; }

            public IRowData Row { get; set; }
        }
    }
}
