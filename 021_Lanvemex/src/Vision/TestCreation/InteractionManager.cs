/*
 * Steps a primary-selection cursor through a grid of selection bits held in ImageState, one
 * BitArray per row, and mirrors the current hit into the row data as the Primary selection flag.
 * GetValidSelectionTypeByContext derives the selection mode from the context information.
 * SelectNeighbours2 works out where the next search starts, GetFirstOccurenceBy scans rows and
 * columns from there in the search direction, and UpdatePrimarySelectionType first clears and then
 * sets the Primary flags for the hit. The only state kept here is whether a hit is current;
 * position, mode, search direction and multi-selection index all live in the shared ImageState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Vision.TestCreation.Utility;

namespace Vision.TestCreation
{
    /// <summary>
    /// Holds no selection data of its own: every read and write of bits, rows, position and mode
    /// goes through the ImageState given at construction.
    /// </summary>
    internal sealed class InteractionManager
    {
        /// <summary>
        /// Shared state supplying the selection bit arrays, selected position, selection mode,
        /// search direction, multi-selection data and the row data base that all methods read and
        /// write.
        /// </summary>
        private readonly ImageState _imageState;
        /// <summary>
        /// True while SelectedPosition refers to a hit found by the last search; SelectNeighbours2
        /// uses it to choose between stepping past that hit and starting from the start row.
        /// </summary>
        private bool _isActualHitPositionFound;

        internal InteractionManager(ImageState imageState)
        {
            _imageState = imageState;
        }

        /// <summary>
        /// Only this class sets it, in ResetSelections and SelectNeighbours2.
        /// </summary>
        public bool IsActualHitPositionFound
        {
            get { return _isActualHitPositionFound; }
            private set { _isActualHitPositionFound = value; }
        }

        /// <summary>
        /// Tells whether the current hit still lies on set bits of the selection bit array, so
        /// AdditionalProceeding re-marks the Primary flag only when it does.
        /// </summary>
        internal bool AllowSelectHighlighting
        {
            get
            {
                var array = _imageState.GetSelectionBitArray();
                var currentPosition = _imageState.SelectedPosition.Value;
                // The row is checked before the cell so the cell check never indexes a missing
                // row; an out-of-range position yields false before the hit flag is even read.
                if (!JsUtilities.IsPositionWithinArraysRanges(array, currentPosition.Y))
                {
                    return false;
                }
                if (!JsUtilities.IsPositionWithinArraysRanges(array, currentPosition.Y, currentPosition.X))
                {
                    return false;
                }
                if (!IsActualHitPositionFound)
                {
                    return false;
                }
                var selectionType = _imageState.SelectionMode;
                switch (selectionType)
                {
                    // NeedleData needs the exact cell to be set, while ControlData passes if any
                    // bit in the hit row is set.
                    case SelectionType.NeedleData:
                        return array[currentPosition.Y][currentPosition.X];
                    case SelectionType.ControlData:
                        return array[currentPosition.Y].Cast<bool>().Contains(true);
                    case SelectionType.NeedleDataArea:
                    case SelectionType.NeedleDataAndControlData:
                    {
                        // A column equal to NrOfNeedles is tested like ControlData, on the whole
                        // row; any other column is tested over the area height. Example: Y 5,
                        // height 3 and Down test rows 5, 4 and 3 in column X.
                        if (currentPosition.X != _imageState.StateDataBase.NrOfNeedles)
                        {
                            var selectionSize = _imageState.GetSelectedElementsSize(false);
                            // Rows are wrapped through NormalizeRowIndex, so an area near the end
                            // still tests rows from the other end. Area rows run upwards from the
                            // hit for a bottom-ward search, as UpdatePrimarySelectionType marks them.
                            for (var rowIndex0 = 0; rowIndex0 < selectionSize.Height; rowIndex0++)
                            {
                                var rowIndex = _imageState.SearchDirection == SearchDirection.Down ? currentPosition.Y - rowIndex0 : currentPosition.Y + rowIndex0;
                                JsUtilities.NormalizeRowIndex(array, ref rowIndex);
                                if (array[rowIndex][currentPosition.X])
                                {
                                    return true;
                                }
                            }
                            // Reached when no area row has the bit set in this column, so the
                            // answer falls back to the hit cell itself.
                            return array[currentPosition.Y][currentPosition.X];
                        }
                        else
                        {
                            return array[currentPosition.Y].Cast<bool>().Contains(true);
                        }
                    }
                    // The remaining modes use the single-cell test.
                    case SelectionType.NeedleDataAreaAndControlData:
                    default:
                        return array[currentPosition.Y][currentPosition.X];
                }
            }
        }

        /// <summary>
        /// Row step for scans: 1, multiplied by the integer value of PointDataType.NeedleCount for
        /// modes ordered before NeedleDataArea in the enum, then negated for a Down search.
        /// Example: NeedleDataArea with Down gives -1.
        /// </summary>
        internal int GetStepValue(SelectionType selectionType)
        {
            var result = 1;
            if (selectionType < SelectionType.NeedleDataArea)
            {
                result *= (int)PointDataType.NeedleCount;
            }
            var searchDirection = _imageState.SearchDirection;
            if (searchDirection == SearchDirection.Down)
            {
                result = -result;
            }
            return result;
        }

        /// <summary>
        /// The first matching rule wins: control data plus an Nda needle entry gives ControlData;
        /// control and needle data without Nda give NeedleDataAndControlData; control data alone
        /// gives NeedleDataAreaAndControlData; with Nda, more than one needle entry gives
        /// NeedleDataArea and exactly one gives NeedleData; an empty context, or needle data
        /// without Nda, ends on NeedleDataAndControlData.
        /// </summary>
        internal SelectionType GetValidSelectionTypeByContext()
        {
            // The multi-selection check runs first, so with multi-selection allowed the context is
            // ignored and area mode is always returned.
            var isNeedleDataAreaAvailable = _imageState.ContextInformation.NeedleData.Any(e => (ContextObjectClassification)e.Classification == ContextObjectClassification.Nda);
            if (_imageState.IsMultiSelectionAllowed)
            {
                return SelectionType.NeedleDataArea;
            }
            if (_imageState.ContextInformation.ControlData.Any() && isNeedleDataAreaAvailable)
            {
                return SelectionType.ControlData;
            }
            if (_imageState.ContextInformation.NeedleData.Any() && _imageState.ContextInformation.ControlData.Any())
            {
                return SelectionType.NeedleDataAndControlData;
            }
            if (_imageState.ContextInformation.ControlData.Any())
            {
                return SelectionType.NeedleDataAreaAndControlData;
            }
            if (_imageState.ContextInformation.NeedleData.Count > 1 && isNeedleDataAreaAvailable)
            {
                return SelectionType.NeedleDataArea;
            }
            if (_imageState.ContextInformation.NeedleData.Any() && isNeedleDataAreaAvailable)
            {
                return SelectionType.NeedleData;
            }
            return SelectionType.NeedleDataAndControlData;
        }

        /// <summary>
        /// Clearing the hit flag first makes SelectNeighbours2 start from GetStartRowIndex rather
        /// than step past the old hit, so the cursor lands on the first match.
        /// </summary>
        internal void ResetSelections()
        {
            IsActualHitPositionFound = false;
            SelectNeighbours2();
            _imageState.StateDataBase.SetModified();
        }

        /// <summary>
        /// Clears all Primary flags when a hit is current and leaves position, mode and hit flag as
        /// they are.
        /// </summary>
        internal void SelectNeighbours()
        {
            if (IsActualHitPositionFound)
            {
                UpdatePrimarySelectionType(false);
            }
        }

        /// <summary>
        /// Advances to the next match: clears all Primary flags, picks a start cell past the
        /// current hit or at the start of the selection, searches from there and marks the result.
        /// When a hit existed but nothing follows it, the flag is cleared and the method calls
        /// itself once to restart from the beginning.
        /// </summary>
        internal void SelectNeighbours2()
        {
            var selectionType = GetValidSelectionTypeByContext();
            // Runs before the search so the old hit's flags are gone even when no new match is
            // found.
            UpdatePrimarySelectionType(false);
            var row = _imageState.GetStartRowIndex();
            var column = 0;
            var selectionArray = _imageState.GetSelectionBitArray();
            if (IsActualHitPositionFound)
            {
                var selectedPosition = _imageState.SelectedPosition.Value;
                var isEndOfRow = true;
                var wasAreaSelected = false;
                // Looks for another set bit to the right of the hit in the same row; the bound
                // Count - 1 leaves the last column out. Example: Count 10 and X 3 check columns 4
                // to 8.
                for (var columnIndex = selectedPosition.X + 1;
                    columnIndex < selectionArray[selectedPosition.Y].Count - 1;
                    columnIndex++)
                {
                    if (selectionArray[selectedPosition.Y][columnIndex])
                    {
                        isEndOfRow = false;
                        break;
                    }
                }
                var selectionSize = _imageState.GetSelectedElementsSize(false);
                switch (selectionType)
                {
                    case SelectionType.NeedleData:
                        row = selectedPosition.Y;
                        // Moves to the next cell in the same row; at the end of the row the search
                        // moves one row step on and restarts at column 0.
                        column = selectedPosition.X + 1;
                        if (isEndOfRow)
                        {
                            row = selectedPosition.Y + GetStepValue(selectionType);
                            column = 0;
                        }
                        break;
                    case SelectionType.NeedleDataArea:
                        row = selectedPosition.Y;
                        column = selectedPosition.X + 1;
                        if (_imageState.IsMultiSelectionAllowed)
                        {
                            // Advances the index into MultiSelection.Positions, which
                            // GetFirstOccurenceBy returns directly and wraps back to 0 once it
                            // passes the end.
                            _imageState.MultiSelection.CurrentIndex++;
                        }
                        // A true result means no set bit follows this area in the rows walked. The
                        // search then restarts at the selection start if a further row holds bits,
                        // or otherwise on the adjacent row in the search direction.
                        isEndOfRow = IsActualAreaAvailable(selectionSize, selectedPosition, selectionArray, ref wasAreaSelected);
                        if (isEndOfRow)
                        {
                            if (wasAreaSelected)
                            {
                                int startRow, startColumn, endRow;
                                JsUtilities.GetSelectionStart(selectionArray, out startRow, out startColumn, out endRow);
                                row = startRow;
                                column = startColumn;
                                // A Down search begins at the end row reported by
                                // GetSelectionStart instead of the start row.
                                if (_imageState.SearchDirection == SearchDirection.Down)
                                {
                                    row = endRow;
                                }
                            }
                            else
                            {
                                column = 0;
                                row = selectedPosition.Y + 1;
                                if (_imageState.SearchDirection == SearchDirection.Down)
                                {
                                    row = selectedPosition.Y - 1;
                                }
                            }
                        }
                        break;
                    case SelectionType.NeedleDataAreaAndControlData:
                        // These modes move by a whole row step, and column stays at its initial 0.
                        row = selectedPosition.Y + GetStepValue(selectionType);
                        break;
                    case SelectionType.ControlData:
                        row = selectedPosition.Y + GetStepValue(SelectionType.ControlData);
                        column = 0;
                        break;
                    case SelectionType.NeedleDataAndControlData:
                        row = selectedPosition.Y + GetStepValue(selectionType);
                        break;
                }
            }
            else
            {
                // Without a current hit, the search starts at GetStartRowIndex and column 0,
                // except in NeedleDataArea mode, which starts at the selection start.
                switch (selectionType)
                {
                    case SelectionType.NeedleDataArea:
                        int startRow, startColumn, endRow;
                        JsUtilities.GetSelectionStart(selectionArray, out startRow, out startColumn, out endRow);
                        row = startRow;
                        column = startColumn;
                        if (_imageState.SearchDirection == SearchDirection.Down)
                        {
                            row = endRow;
                        }
                        break;
                    case SelectionType.NeedleDataAndControlData:
                        // The combined modes are narrowed here, and the narrowed type is what
                        // later goes into SelectionMode. NeedleDataAreaAndControlData keeps the
                        // start row, since only the original NeedleDataArea case reads
                        // GetSelectionStart.
                        selectionType = SelectionType.NeedleData;
                        break;
                    case SelectionType.NeedleDataAreaAndControlData:
                        selectionType = SelectionType.NeedleDataArea;
                        break;
                    case SelectionType.NeedleData:
                        break;
                }
                if (_imageState.IsMultiSelectionAllowed)
                {
                    // Restarting puts the multi-selection back on its first stored position.
                    _imageState.MultiSelection.CurrentIndex = 0;
                }
            }
            bool changeState;
            // The search returns (-1, -1) with changeState false when no match exists.
            var cextindex = GetFirstOccurenceBy(selectionArray, selectionType, row, column, out changeState, true);
            // The recursive call runs with the flag cleared, so this branch cannot be taken again
            // inside it.
            if (IsActualHitPositionFound && !changeState)
            {
                IsActualHitPositionFound = false;
                SelectNeighbours2();
                return;
            }
            IsActualHitPositionFound = changeState;
            if (changeState)
            {
                // Position and mode are stored before UpdatePrimarySelectionType reads
                // SelectedPosition to mark the new hit.
                _imageState.SelectedPosition = cextindex;
                _imageState.SelectionMode = selectionType;
                UpdatePrimarySelectionType(true);
            }
        }

        /// <summary>
        /// With isStart false, removes the Primary flag from every needle entry and clears all
        /// control-data selections in every row. With isStart true, sets Primary over the current
        /// hit using the mode from GetValidSelectionTypeByContext rather than the stored
        /// SelectionMode, and records the marked size in ImageState.
        /// </summary>
        internal void UpdatePrimarySelectionType(bool isStart)
        {
            var selectedType = GetValidSelectionTypeByContext();
            var selectedPosition = _imageState.SelectedPosition.Value;
            var dataBase = _imageState.StateDataBase;
            if (!isStart)
            {
                var needleDataCount = dataBase.NrOfNeedles;
                for (var rowIndex = 0; rowIndex < dataBase.NrOfRows; rowIndex++)
                {
                    var rowData = dataBase.GetRowByIndex(rowIndex);
                    // The row's selection is read here, changed, and stored back with Set at the
                    // end of each row.
                    var needleDataSelection = (INeedleDataSelectionRw)rowData.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
                    var selections = needleDataSelection;
                    for (var needleDataIndex = 0; needleDataIndex < needleDataCount; needleDataIndex++)
                    {
                        // Only the Primary bit is removed; other SelectionKind bits on the entry
                        // stay.
                        selections[needleDataIndex] &= ~SelectionKind.Primary;
                    }
                    rowData.ClearAllSelectionsOfControlData();
                    // LastChanged is reset on every row as part of the clearing.
                    needleDataSelection.LastChanged = false;
                    rowData.Set(NeedleDataKind.Selection, needleDataSelection);
                }
            }
            else if (selectedType == SelectionType.NeedleDataArea)
            {
                var selectionSize = _imageState.GetSelectedElementsSize(false);
                var bitArray = _imageState.GetSelectionBitArray();
                // Rows run up or down from the hit for the area height, and a row the data base
                // does not return is skipped. Example: Y 7, height 2 and Up mark rows 7 and 8.
                for (var rowIndex = 0; rowIndex < selectionSize.Height; rowIndex++)
                {
                    var rowNumber = selectedPosition.Y + rowIndex;
                    if (_imageState.SearchDirection == SearchDirection.Down)
                    {
                        rowNumber = selectedPosition.Y - rowIndex;
                    }
                    var rowData = dataBase.GetRowByIndex(rowNumber);
                    if (rowData == null)
                    {
                        continue;
                    }
                    var needleDataSelection = (INeedleDataSelectionRw)rowData.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
                    for (var columnIndex = 0; columnIndex < selectionSize.Width; columnIndex++)
                    {
                        SelectionKind value;
                        // With MultiSelectionKind 0, only cells whose selection bit is set get
                        // Primary; any other kind marks the full width whatever the bits say.
                        if (_imageState.MultiSelectionKind == 0)
                        {
                            // This index follows rowNumber, so it counts upwards for a bottom-ward
                            // search as well.
                            if (bitArray[rowNumber][selectedPosition.X + columnIndex])
                            {
                                value = needleDataSelection.GetAt(selectedPosition.X + columnIndex);
                                needleDataSelection.SetAt(selectedPosition.X + columnIndex, value | SelectionKind.Primary);
                            }
                        }
                        else
                        {
                            value = needleDataSelection.GetAt(selectedPosition.X + columnIndex);
                            needleDataSelection.SetAt(selectedPosition.X + columnIndex, value | SelectionKind.Primary);
                        }
                    }
                    rowData.Set(NeedleDataKind.Selection, needleDataSelection);
                }
                // The recorded size is the full area size even when cells were skipped.
                _imageState.UpdateNeedleSelectionSize(new Size(selectionSize.Width, selectionSize.Height));
            }
            else
            {
                // Single-row modes return without any change when the hit row is not in the data
                // base.
                var currentRow = dataBase.GetRowByIndex(selectedPosition.Y);
                if (currentRow == null)
                {
                    return;
                }
                switch (selectedType)
                {
                    case SelectionType.NeedleData:
                        {
                            // NeedleData marks only the hit column and records a 1 by 1 size.
                            UpdateNeedleDataSelectionType(currentRow, false);
                            _imageState.UpdateNeedleSelectionSize(new Size(1, 1));
                        }
                        break;
                    case SelectionType.ControlData:
                        {
                            UpdateControlDataSelectionKind(currentRow);
                            _imageState.UpdateNeedleSelectionSize(new Size(dataBase.NrOfNeedles, 1));
                        }
                        break;
                    case SelectionType.NeedleDataAndControlData:
                        {
                            // The combined mode marks the row's control data and every needle
                            // column set in the bit array for that row.
                            UpdateControlDataSelectionKind(currentRow);
                            UpdateNeedleDataSelectionType(currentRow, true);
                            _imageState.UpdateNeedleSelectionSize(new Size(dataBase.NrOfNeedles, 1));
                        }
                        break;
                    case SelectionType.NeedleDataAreaAndControlData:
                        {
                            var rowCount = _imageState.GetSelectedElementsSize(false);
                            var bySelectedRows = rowCount.Height;
                            // Rows go from the hit row downwards in index, Y to Y + height - 1,
                            // whatever the search direction, and each is marked like the combined
                            // mode.
                            for (var selectedRowIndex = 0; selectedRowIndex < bySelectedRows; selectedRowIndex++)
                            {
                                currentRow = dataBase.GetRowByIndex(selectedPosition.Y + selectedRowIndex);
                                UpdateControlDataSelectionKind(currentRow);
                                UpdateNeedleDataSelectionType(currentRow, true);
                            }
                            _imageState.UpdateNeedleSelectionSize(new Size(dataBase.NrOfNeedles, bySelectedRows));
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// With selectArea, every column set in the bit array row at currentRow.RowIndex gets
        /// Primary; otherwise only the column of SelectedPosition does. OR-ing keeps the existing
        /// SelectionKind bits, and the result is stored back with Set.
        /// </summary>
        private void UpdateNeedleDataSelectionType(IRowData currentRow, bool selectArea)
        {
            var currentPosition = _imageState.SelectedPosition.Value;
            var NeedleDataSelection = (INeedleDataSelectionRw)currentRow.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
            if (selectArea)
            {
                var bitArray = _imageState.GetSelectionBitArray();
                for (var columnIndex = 0; columnIndex < bitArray[currentRow.RowIndex].Count; columnIndex++)
                {
                    if (bitArray[currentRow.RowIndex][columnIndex])
                    {
                        var aktValue = NeedleDataSelection.GetAt(columnIndex);
                        NeedleDataSelection.SetAt(columnIndex, aktValue | SelectionKind.Primary);
                    }
                }
            }
            else
            {
                var aktValue = NeedleDataSelection.GetAt(currentPosition.X);
                NeedleDataSelection.SetAt(currentPosition.X, aktValue | SelectionKind.Primary);
            }
            currentRow.Set(NeedleDataKind.Selection, NeedleDataSelection);
        }

        /// <summary>
        /// Selects each control-data classification named in the context with Primary; a
        /// classification listed twice is selected twice.
        /// </summary>
        private void UpdateControlDataSelectionKind(IRowData currentRow)
        {
            var controlDataKinds = new List<ControlDataKind>();
            controlDataKinds.AddRange(_imageState.ContextInformation.ControlData.Select(e => e.Classification));
            foreach (var kind in controlDataKinds)
            {
                currentRow.SelectCd(kind, SelectionKind.Primary);
            }
        }

        /// <summary>
        /// Loop guard for row scans: Up keeps going while the index is below the array length, and
        /// Down while it is not negative. Only the end in the direction of travel is checked, and
        /// any other direction stops a scan at once.
        /// </summary>
        internal bool BitArrayElementIsNull(BitArray[] bitArray, int index)
        {
            switch (_imageState.SearchDirection)
            {
                case SearchDirection.Up:
                    return index < bitArray.Length;
                case SearchDirection.Down:
                    // Row zero is the last row examined by a bottom-ward search.
                    return index >= 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Refreshes the Primary mark after the selection bits change: clears all flags, then
        /// re-marks only if the hit still lies on set bits. The data base is marked modified even
        /// when there is no current hit.
        /// </summary>
        internal void AdditionalProceeding()
        {
            if (IsActualHitPositionFound)
            {
                UpdatePrimarySelectionType(false);
                if (AllowSelectHighlighting)
                {
                    UpdatePrimarySelectionType(true);
                }
            }
            _imageState.StateDataBase.SetModified();
        }

        /// <summary>
        /// Searches from (currentRowIndex, currentDataIndex) for the next match of the mode,
        /// stepping rows with GetStepValue and columns with GetColumnStepValue. It returns (-1, -1)
        /// with changeState false when the guard ends the scan.
        /// </summary>
        private Position<int> GetFirstOccurenceBy(BitArray[] selectionArray, SelectionType selectionType, int currentRowIndex, int currentDataIndex, out bool changeState, bool changeStateAlsoOnSecondTime = true)
        {
            var result = new Position<int>(-1, -1);
            changeState = false;
            // Multi-selection skips the bit search and returns the stored position at
            // CurrentIndex; an index past the end is reset to 0 and stored back first.
            if (_imageState.IsMultiSelectionAllowed)
            {
                changeState = true;
                var multiSelection = _imageState.MultiSelection;
                var index = multiSelection.CurrentIndex;
                if (multiSelection.Positions.Count <= index)
                {
                    index = 0;
                    multiSelection.CurrentIndex = index;
                }
                return multiSelection.Positions[index];
            }
            for (var l = currentRowIndex; BitArrayElementIsNull(selectionArray, l); l += GetStepValue(selectionType))
            {
                // Rows for which NormalizeRowIndex returns false are skipped, and the index it
                // adjusts by reference also feeds the next step.
                if (JsUtilities.NormalizeRowIndex(selectionArray, ref l))
                {
                    var cc = selectionArray[l].Cast<bool>().Contains(true);
                    if (cc)
                    {
                        // When the last column of a row is set, NeedleData returns column 0 and
                        // the control-data modes return the last column as a whole-row hit, before
                        // any column scan.
                        if (changeStateAlsoOnSecondTime)
                        {
                            if (selectionArray[l][selectionArray[l].Count - 1])
                            {
                                if (selectionType == SelectionType.NeedleData)
                                {
                                    result.X = 0;
                                    result.Y = l;
                                    changeState = true;
                                    return result;
                                }
                                if (selectionType == SelectionType.ControlData ||
                                    selectionType == SelectionType.NeedleDataAndControlData ||
                                    selectionType == SelectionType.NeedleDataAreaAndControlData)
                                {
                                    result.Y = l;
                                    result.X = selectionArray[l].Count - 1;
                                    changeState = true;
                                    return result;
                                }
                            }
                        }
                        // The column step uses the same mode scaling as the row step but no
                        // direction sign.
                        for (var columnIndex = currentDataIndex; columnIndex < selectionArray[l].Count; columnIndex += GetColumnStepValue(selectionType))
                        {
                            if (!JsUtilities.NormalizeColumnIndex(selectionArray, l, ref columnIndex))
                            {
                                continue;
                            }

                            if (selectionType == SelectionType.NeedleDataArea)
                            {
                                var selectedSize = _imageState.GetSelectedElementsSize(false);
                                if (_imageState.IsMultiSelectionAllowed)
                                {
                                    changeState = true;
                                    // The position is accepted only if every cell of the height by
                                    // width block to the right and below is set; the first unset
                                    // cell stops both loops.
                                    for (var k = 0; k < selectedSize.Height; k++)
                                    {
                                        var rowIndex = l + k;
                                        var rowWasNormalized = JsUtilities.NormalizeRowIndex(selectionArray, ref rowIndex);
                                        for (var j = 0; j < selectedSize.Width; j++)
                                        {
                                            var columnIndex1 = columnIndex + j;
                                            var wasNormalized = JsUtilities.NormalizeColumnIndex(selectionArray, rowIndex, ref columnIndex1);
                                            if (!selectionArray[rowIndex][columnIndex1])
                                            {
                                                changeState = false;
                                            }
                                            if (!changeState)
                                            {
                                                break;
                                            }
                                        }
                                        if (!changeState)
                                        {
                                            break;
                                        }
                                    }
                                    if (changeState)
                                    {
                                        result.X = columnIndex;
                                        result.Y = l;
                                        return result;
                                    }
                                }
                                else
                                {
                                    // Looks through the area rows in the search direction for a
                                    // set bit in this column, but reads the KeOffsetsX and
                                    // KeOffsetsY entries from scan row l. The column qualifies
                                    // only when both entries are zero.
                                    for (var rowIndex = 0; rowIndex < selectedSize.Height; rowIndex++)
                                    {
                                        var row0Index = l + rowIndex;
                                        if (_imageState.SearchDirection == SearchDirection.Down)
                                        {
                                            row0Index = l - rowIndex;
                                        }
                                        var rowWasNormalized = JsUtilities.NormalizeRowIndex(selectionArray, ref row0Index);
                                        if (!selectionArray[row0Index][columnIndex])
                                        {
                                            continue;
                                        }
                                        var rowData = _imageState.StateDataBase.GetRowByIndex(l);
                                        var keOffsetX = rowData.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX);
                                        var keOffsetY = rowData.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY);
                                        if (keOffsetY.GetAt(columnIndex) != 0)
                                        {
                                            continue;
                                        }
                                        if (keOffsetX.GetAt(columnIndex) != 0)
                                        {
                                            continue;
                                        }

                                        result.X = columnIndex;
                                        result.Y = l;
                                        changeState = true;
                                        return result;
                                    }
                                }
                            }
                            else if (selectionArray[l][columnIndex])
                            {
                                switch (selectionType)
                                {
                                    case SelectionType.NeedleData:
                                        result.X = columnIndex;
                                        result.Y = l;
                                        changeState = true;
                                        return result;
                                    case SelectionType.ControlData:
                                        result.X = selectionArray[l].Count - 1;
                                        result.Y = l;
                                        changeState = true;
                                        return result;
                                    // Combined modes never match in the column scan; they match
                                    // only through the last-column test above.
                                    default:
                                        continue;
                                }
                            }
                        }
                        // Only the first scanned row starts at currentDataIndex; later rows start
                        // at column 0.
                        currentDataIndex = 0;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Example: for NeedleDataArea this is 1, so the scan visits each column.
        /// </summary>
        private int GetColumnStepValue(SelectionType selectionType)
        {
            var result = 1;
            if (selectionType < SelectionType.NeedleDataArea)
            {
                result *= (int)PointDataType.NeedleCount;
            }
            return result;
        }

        /// <summary>
        /// Walks rows from the hit in the ControlData row-step direction until the guard ends.
        /// Result turns false once any walked row has a set bit at or past X + width. While result
        /// is still true, wasAreaSelected turns true if the following row has any set bit. Example:
        /// X 2 and width 3 check from column 5.
        /// </summary>
        private bool IsActualAreaAvailable(Size selectionSize, Position<int> currentPosition, BitArray[] selectionArray, ref bool wasAreaSelected)
        {
            var result = true;
            var rowIndex = currentPosition.Y;
            while (BitArrayElementIsNull(selectionArray, rowIndex))
            {
                var rowWasNormalized = JsUtilities.NormalizeRowIndex(selectionArray, ref rowIndex);
                var cellIndex = currentPosition.X + (int)selectionSize.Width;
                // Columns beyond the area are checked only when NormalizeColumnIndex accepts the
                // start index.
                if (JsUtilities.NormalizeColumnIndex(selectionArray, rowIndex, ref cellIndex))
                {
                    for (var columnIndex = cellIndex; columnIndex < selectionArray[rowIndex].Count; columnIndex++)
                    {
                        if (selectionArray[rowIndex][columnIndex])
                        {
                            result = false;
                            break;
                        }
                    }
                }
                if (result)
                {
                    // The row step is GetStepValue for ControlData, so it carries the
                    // search-direction sign.
                    var nextRow = rowIndex + GetStepValue(SelectionType.ControlData);
                    if (JsUtilities.NormalizeRowIndex(selectionArray, ref nextRow))
                    {
                        for (var columnIndex = 0; columnIndex < selectionArray[rowIndex].Count; columnIndex++)
                        {
                            if (selectionArray[nextRow][columnIndex])
                            {
                                wasAreaSelected = true;
                                break;
                            }
                        }
                    }
                }
                rowIndex += GetStepValue(SelectionType.ControlData);
            }
            return result;
        }
    }
}
