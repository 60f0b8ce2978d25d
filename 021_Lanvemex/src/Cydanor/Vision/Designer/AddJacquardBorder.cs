/*
 * Adds Jacquard corner pieces where the Jacquard side areas of two consecutive rows with the same
 * Jacquard key are offset, over either the selected rows or the whole design. Process drives the
 * work: FixBorderBetweenRows turns each row in the row ranges into side ranges in
 * createSideJacquards, SetCarriageDirections records an alternating carriage direction per row in
 * rowCarriageDirections, and FindCornerJacquards pairs each side with the next row's side to
 * derive corner ranges. Each corner is trimmed by RestrictToSelection, cut into single-color
 * pieces by GetColorsFromNeedles and kept in createcornerJacquards. CreateNewJacquard then draws
 * each piece through the Jacquard editor, adding a new Jacquard table item when the source
 * Jacquard lacks the needed colors. Messages gathered in evidenceMessages are published to the
 * Output window at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Constants;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Language;

namespace Cydanor.Vision.Designer
{
    /// <summary>
    /// Creates a new Jacquard border on the right and/or left side of the selection or of the whole design.
    /// </summary>
    internal sealed partial class AddJacquardBorder : IJacquardBorderDesign
    {
        #region Private fields

        /// <summary>
        /// Resolved and initialised in Process only when at least one corner was found;
        /// CreateNewJacquard relies on it being set by then.
        /// </summary>
        private ICreateDesignJacquard jacquardEditor;
        /// <summary>
        /// Fetched in Process before FindCornerJacquards runs, because GetColorsFromNeedles and
        /// CreateNewJacquard look up Jacquard items in it.
        /// </summary>
        private ITableJacquard tableJacquard;
        private bool doSetCarriageDirection;
        private IControlDataEnums.CarriageDirection startCarriageDirection;
        private IStateDataBase stateData;
        private Int32 stepWidthLeft;
        private Int32 stepWidthRight;
        private Boolean useSelection;

        #endregion

        #region Private readonly fields

        /// <summary>
        /// Collected during one Process call and published by ShowEvidenceMessages; Process clears
        /// it first, so each run reports only its own messages.
        /// </summary>
        private readonly List<IEvidenceMessageBase> evidenceMessages = new List<IEvidenceMessageBase>();
        /// <summary>
        /// Single-color corner pieces produced by FindCornerJacquards through GetColorsFromNeedles;
        /// each entry becomes one call to CreateNewJacquard.
        /// </summary>
        private readonly List<JacquardData> createcornerJacquards = new List<JacquardData>();
        /// <summary>
        /// Side ranges of every scanned row, filled row by row by FixBorderBetweenRows and read in
        /// pairs by FindCornerJacquards.
        /// </summary>
        private readonly List<JacquardData> createSideJacquards = new List<JacquardData>();
        /// <summary>
        /// Inclusive row index ranges to process; both Process and SetCarriageDirections walk them
        /// with FromRowIndex..ToRowIndex.
        /// </summary>
        private readonly List<RowRangeData> selectionRanges = new List<RowRangeData>();
        /// <summary>
        /// Keyed by row index, filled by SetCarriageDirections for exactly the rows in
        /// selectionRanges; FindCornerJacquards indexes it with side rows, which come from the same
        /// ranges, so the lookup finds a key.
        /// </summary>
        private readonly Dictionary<Int32, IControlDataCarriageDirection> rowCarriageDirections = new Dictionary<Int32, IControlDataCarriageDirection>();

        #endregion

        #region Constructors

        #endregion

        #region Public methods and properties

        /// <summary>
        /// When true, SetCarriageDirections writes the alternating direction back into each row
        /// that has carriage direction data; when false the directions are only recorded in
        /// rowCarriageDirections.
        /// </summary>
        public bool DoSetCarriageDirection
        {
            get
            {
                return this.doSetCarriageDirection;
            }
            set
            {
                this.doSetCarriageDirection = value;
            }
        }

        /// <summary>
        /// Direction given to the first processed row; following rows alternate from it.
        /// FindCornerJacquards also uses this value for rows whose carriage direction data is not
        /// empty.
        /// </summary>
        public IControlDataEnums.CarriageDirection StartCarriageDirection
        {
            get
            {
                return this.startCarriageDirection;
            }
            set
            {
                this.startCarriageDirection = value;
            }
        }

        /// <summary>
        /// Has to be set before Process; it supplies the rows, columns, selection flags, needle
        /// counts and the Jacquard table.
        /// </summary>
        public IStateDataBase StateData
        {
            get
            {
                return this.stateData;
            }
            set
            {
                this.stateData = value;
            }
        }

        /// <summary>
        /// Added to the left end of a left corner in FindCornerJacquards, so a larger step leaves a
        /// narrower corner.
        /// </summary>
        public Int32 StepWidthLeft
        {
            get { return this.stepWidthLeft; }
            set { this.stepWidthLeft = value; }
        }

        /// <summary>
        /// Subtracted from the right end of a right corner in FindCornerJacquards; for example a
        /// corner ending at 40 with a step of 2 ends at 38.
        /// </summary>
        public Int32 StepWidthRight
        {
            get { return this.stepWidthRight; }
            set { this.stepWidthRight = value; }
        }

        /// <summary>
        /// When true, Process refuses to run without a selection and RestrictToSelection trims
        /// corners to selected needles or columns.
        /// </summary>
        public Boolean UseSelection
        {
            get { return this.useSelection; }
            set { this.useSelection = value; }
        }

        /// <summary>
        /// Runs the whole border creation; each early return publishes its message first, so the
        /// user always gets an explanation when nothing is drawn.
        /// </summary>
        public void Process()
        {
            this.evidenceMessages.Clear();

            // Only in selection mode is a missing selection an error; in whole-design mode the
            // check is skipped.
            if (this.useSelection)
            {
                if (!this.StateData.IsSelected)
                {
                    this.evidenceMessages.Add(new SelectionNotSetMessage());
                    this.ShowEvidenceMessages();
                    return;
                }
            }

            // Fills selectionRanges for either the selection or the whole design; every later loop
            // walks only these ranges, so rows outside them are never read or changed.
            this.SetSelectionRanges(this.useSelection);

            // With no rows to process there is nothing to scan, so the run stops with a message
            // before any row is touched.
            if (this.selectionRanges == null || !this.selectionRanges.Any())
            {
                this.evidenceMessages.Add(new ApplicationSelectionEmptyMessage());
                this.ShowEvidenceMessages();
                return;
            }

            foreach (RowRangeData selectionRange in this.selectionRanges)
            {
                Int32 fromRowIndex = selectionRange.FromRowIndex;
                Int32 toRowIndex = selectionRange.ToRowIndex;
                for (Int32 rowIndex = fromRowIndex; rowIndex <= toRowIndex; rowIndex++)
                {
                    // Each call appends that row's side ranges to createSideJacquards; rows are
                    // handled independently here, and pairing across rows happens later.
                    FixBorderBetweenRows(rowIndex);
                }
            }

            // Has to run before FindCornerJacquards, which reads the direction of each side's row
            // from rowCarriageDirections.
            this.SetCarriageDirections(this.StartCarriageDirection, this.DoSetCarriageDirection);

            // Get Jacquard table
            this.tableJacquard = this.StateData.FindTableData().TableOf<ITableJacquard>(TableKind.Jacquard);

            // Find the corners between the Jacquard sides of consecutive rows
            foreach (JacquardData jacquardData in this.createSideJacquards)
            {
                // Each side is compared with all sides, so a pair of consecutive rows with the
                // same key can yield up to two corners per side.
                this.FindCornerJacquards(jacquardData);
            }

            // The editor is only created when there is something to draw; with no corners the run
            // ends with its own log message instead.
            if (this.createcornerJacquards.Any())
            {
                this.jacquardEditor = Lanvemex.DependencyInjectionFactory.GetInstance<ICreateDesignJacquard>();
                this.jacquardEditor.Init(this.StateData);
            }
            else
            {
                this.evidenceMessages.Add(new ExportLogMessage_AddBorder());
                this.ShowEvidenceMessages();
                return;
            }

            // Do the actual creation of Jacquards
            foreach (JacquardData jacquardData in this.createcornerJacquards)
            {
                // Each piece is drawn on its own, so one corner split into several colors leads to
                // several Jacquard drawings.
                this.CreateNewJacquard(jacquardData);
            }

            // Show results
            this.ShowEvidenceMessages();
        }

        #endregion

        #region Event handling

        #endregion

        #region Private methods

        /// <summary>
        /// Creates output in the Output Window.
        /// </summary>
        private void ShowEvidenceMessages()
        {
            if (this.evidenceMessages.Any())
            {
                // Create output in Output Window
                EventAggregator.Publish(
                    new OutputWindowMessage(
                        new TextEvidenceMessage(
                            LanguageText.TextString(string.Format("Jacquard border {0}", DateTime.Now)))),
                    true,
                    "Designer");

                foreach (var message in this.evidenceMessages)
                {
                    EventAggregator.Publish(
                        new OutputWindowMessage(message),
                        true,
                        "Designer");
                }
            }
        }

        /// <summary>
        /// Adds the corner Jacquards between the given side and the side with the same Jacquard key on the next row,
        /// depending on the carriage direction of the row.
        /// </summary>
        /// <param name="jacquardData">The JacquardData object that forms the right or left side of the jacquard patterned border area.</param>
        private void FindCornerJacquards(JacquardData jacquardData)
        {
            // Starts from the direction recorded for this side's row; the carriage direction
            // decides whether corners are built on the right ends (RightToLeft) or the left ends
            // (LeftToRight). Any other direction builds no corner.
            IControlDataEnums.CarriageDirection carriageDirection = this.rowCarriageDirections[jacquardData.Row.RowIndex].CarriageDirectionInstruction;

            foreach (JacquardData jacquardDataInOutput in this.createSideJacquards)
            {
                // Only a side on the very next row (RowIndex + 1) with the same Jacquard key is a
                // partner; sides two rows apart or with another key are ignored.
                if (jacquardDataInOutput.Row.RowIndex == jacquardData.Row.RowIndex + 1)
                {
                    if (jacquardDataInOutput.JacquardKey.Key == jacquardData.JacquardKey.Key)
                    {
                        // For a row whose carriage direction data is not empty, the start
                        // direction overrides the recorded one.
                        if (this.rowCarriageDirections[jacquardData.Row.RowIndex].IsEmpty == false)
                        {
                            carriageDirection = this.StartCarriageDirection;
                        }

                        if (carriageDirection == IControlDataEnums.CarriageDirection.RightToLeft)
                        {
                            // Next row reaches further right while still overlapping: the corner
                            // lies on the current row past its end. Example: current 10..30, next
                            // 20..40, StepWidthRight 2 gives 31..38 on the current row.
                            if (jacquardDataInOutput.PositionTo > jacquardData.PositionTo)
                            {
                                if (jacquardDataInOutput.PositionFrom <= jacquardData.PositionTo)
                                {
                                    JacquardData jacquardRight = new JacquardData();
                                    jacquardRight.PositionFrom = jacquardData.PositionTo + 1;
                                    jacquardRight.PositionTo = jacquardDataInOutput.PositionTo - this.StepWidthRight;
                                    jacquardRight.Row = jacquardData.Row;
                                    jacquardRight.JacquardKey = jacquardData.JacquardKey;
                                    jacquardRight.JacquardKeyLeftNeighbor = jacquardData.JacquardKeyLeftNeighbor;
                                    jacquardRight.JacquardKeyRigthNeighbor = jacquardData.JacquardKeyRigthNeighbor;
                                    jacquardRight.IsLeft = false;
                                    this.RestrictToSelection(jacquardRight);

                                    // A corner is kept only if its width is strictly greater than
                                    // NumberOfColumnsInJacquardPatternMin; ranges trimmed to
                                    // nothing by RestrictToSelection drop out here too.
                                    if (jacquardRight.PositionTo - jacquardRight.PositionFrom + 1 > ConstantsDesigns.NumberOfColumnsInJacquardPatternMin)
                                    {
                                        this.createcornerJacquards.AddRange(this.GetColorsFromNeedles(jacquardRight));
                                    }
                                }
                            }

                            // Next row stops short on the right while still overlapping: the
                            // corner lies on the next row. Example: current 10..40, next 10..30,
                            // StepWidthRight 2 gives 31..38 on the next row.
                            if (jacquardDataInOutput.PositionTo < jacquardData.PositionTo)
                            {
                                if (jacquardDataInOutput.PositionTo >= jacquardData.PositionFrom)
                                {
                                    JacquardData jacquardRight = new JacquardData();
                                    jacquardRight.PositionFrom = jacquardDataInOutput.PositionTo + 1;
                                    jacquardRight.PositionTo = jacquardData.PositionTo - this.StepWidthRight;
                                    jacquardRight.Row = jacquardDataInOutput.Row;
                                    jacquardRight.JacquardKey = jacquardData.JacquardKey;
                                    jacquardRight.JacquardKeyLeftNeighbor = jacquardData.JacquardKeyLeftNeighbor;
                                    jacquardRight.JacquardKeyRigthNeighbor = jacquardData.JacquardKeyRigthNeighbor;
                                    jacquardRight.IsLeft = false;
                                    this.RestrictToSelection(jacquardRight);

                                    if (jacquardRight.PositionTo - jacquardRight.PositionFrom + 1 > ConstantsDesigns.NumberOfColumnsInJacquardPatternMin)
                                    {
                                        this.createcornerJacquards.AddRange(this.GetColorsFromNeedles(jacquardRight));
                                    }
                                }
                            }
                        }
                        else if (carriageDirection == IControlDataEnums.CarriageDirection.LeftToRight)
                        {
                            // Next row starts further left while overlapping: the corner lies on
                            // the current row before its start. Example: current 20..40, next
                            // 10..40, StepWidthLeft 2 gives From 12, length 8, To 19, so it always
                            // ends just before the current side.
                            if (jacquardDataInOutput.PositionFrom < jacquardData.PositionFrom)
                            {
                                if (jacquardDataInOutput.PositionTo >= jacquardData.PositionFrom)
                                {
                                    JacquardData jacquardLeft = new JacquardData();
                                    jacquardLeft.PositionFrom = jacquardDataInOutput.PositionFrom + this.StepWidthLeft;
                                    int lenght = jacquardData.PositionFrom - jacquardLeft.PositionFrom;
                                    jacquardLeft.PositionTo = jacquardLeft.PositionFrom + lenght - 1;
                                    jacquardLeft.Row = jacquardData.Row;
                                    jacquardLeft.JacquardKey = jacquardData.JacquardKey;
                                    jacquardLeft.JacquardKeyLeftNeighbor = jacquardData.JacquardKeyLeftNeighbor;
                                    jacquardLeft.JacquardKeyRigthNeighbor = jacquardData.JacquardKeyRigthNeighbor;
                                    jacquardLeft.IsLeft = true;
                                    this.RestrictToSelection(jacquardLeft);

                                    if (jacquardLeft.PositionTo - jacquardLeft.PositionFrom + 1 > ConstantsDesigns.NumberOfColumnsInJacquardPatternMin)
                                    {
                                        this.createcornerJacquards.AddRange(this.GetColorsFromNeedles(jacquardLeft));
                                    }
                                }
                            }

                            // Next row starts further right while overlapping: the corner lies on
                            // the next row. Example: current 10..40, next 20..40, StepWidthLeft 2
                            // gives 12..19 on the next row.
                            if (jacquardDataInOutput.PositionFrom > jacquardData.PositionFrom)
                            {
                                if (jacquardDataInOutput.PositionFrom <= jacquardData.PositionTo)
                                {
                                    JacquardData jacquardLeft = new JacquardData();
                                    jacquardLeft.PositionFrom = jacquardData.PositionFrom + this.StepWidthLeft;
                                    jacquardLeft.PositionTo = jacquardDataInOutput.PositionFrom - 1;
                                    jacquardLeft.Row = jacquardDataInOutput.Row;
                                    jacquardLeft.JacquardKey = jacquardData.JacquardKey;
                                    jacquardLeft.JacquardKeyLeftNeighbor = jacquardData.JacquardKeyLeftNeighbor;
                                    jacquardLeft.JacquardKeyRigthNeighbor = jacquardData.JacquardKeyRigthNeighbor;
                                    jacquardLeft.IsLeft = true;
                                    this.RestrictToSelection(jacquardLeft);

                                    if (jacquardLeft.PositionTo - jacquardLeft.PositionFrom + 1 > ConstantsDesigns.NumberOfColumnsInJacquardPatternMin)
                                    {
                                        this.createcornerJacquards.AddRange(this.GetColorsFromNeedles(jacquardLeft));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shrinks the Jacquard data from its outer side up to the first selected needle when only the selection is used.
        /// </summary>
        /// <param name="jacquardData">The JacquardData object to shrink.</param>
        private void RestrictToSelection(JacquardData jacquardData)
        {
            if (this.useSelection)
            {
                // Needle positions index this list directly, so columns and needles have to line
                // up one to one.
                List<IColumnData> columns = this.StateData.Columns.ToList();
                // Needle selection on the row takes precedence; a needle counts if it has the
                // Selection flag or its column is selected.
                if (jacquardData.Row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).Any(kind => kind == SelectionKind.Selection))
                {
                    INeedleDataSelection selectionNeedleData = jacquardData.Row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
                    if (!jacquardData.IsLeft)
                    {
                        for (Int32 index = jacquardData.PositionTo; index >= jacquardData.PositionFrom; index--)
                        {
                            // Example: right corner 31..38 with the selection ending at needle 35
                            // leaves 31..35, as To drops one step for each unselected needle from
                            // 38 down.
                            if ((selectionNeedleData.GetAt(index) & SelectionKind.Selection) == SelectionKind.Selection || columns[index].IsSelected)
                            {
                                return;
                            }

                            jacquardData.PositionTo = jacquardData.PositionTo - 1;
                        }
                    }
                    else
                    {
                        for (Int32 index = jacquardData.PositionFrom; index <= jacquardData.PositionTo; index++)
                        {
                            if ((selectionNeedleData.GetAt(index) & SelectionKind.Selection) == SelectionKind.Selection || columns[index].IsSelected)
                            {
                                return;
                            }

                            jacquardData.PositionFrom = jacquardData.PositionFrom + 1;
                        }
                    }
                }
                else if (this.StateData.Columns.Any(column => column.IsSelected))
                {
                    if (!jacquardData.IsLeft)
                    {
                        for (Int32 index = jacquardData.PositionTo; index >= jacquardData.PositionFrom; index--)
                        {
                            if (columns[index].IsSelected)
                            {
                                return;
                            }

                            jacquardData.PositionTo = jacquardData.PositionTo - 1;
                        }
                    }
                    else
                    {
                        for (Int32 index = jacquardData.PositionFrom; index <= jacquardData.PositionTo; index++)
                        {
                            if (columns[index].IsSelected)
                            {
                                break;
                            }

                            jacquardData.PositionFrom = jacquardData.PositionFrom + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the colors from the needles and split the Jacquard data where the color changes.
        /// </summary>
        /// <param name="jacquardData">The JacquardData object to add color numbers for.</param>
        /// <returns>One JacquardData object for each range of needles with the same color.</returns>
        private List<JacquardData> GetColorsFromNeedles(JacquardData jacquardData)
        {
            List<JacquardData> jacquards = new List<JacquardData>();
            INeedleDataJacquardKey jacquardKeyNeedleData = jacquardData.Row.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
            INeedleDataColorIndexFront colorIndixNeedleData = jacquardData.Row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
            Int32 length = jacquardData.PositionTo - jacquardData.PositionFrom + 1;
            Int32[] colors = new Int32[length];

            // The front color index of each needle is the default value of its slot.
            for (Int32 index = 0; index < colors.Length; index++)
            {
                colors[index] = colorIndixNeedleData.GetAt(jacquardData.PositionFrom + index).Key;
            }

            for (Int32 index = 0; index < colors.Length; index++)
            {
                // A needle that already carries a Jacquard key uses the key instead, tagged with
                // ColorIndexUseJacquardColor so it cannot be confused with a plain color; two
                // needles with the same key form one run.
                if (jacquardKeyNeedleData.GetAt(jacquardData.PositionFrom + index).Key > ConstantsDesigns.JacquardKeyEmpty)
                {
                    colors[index] = (UInt16)jacquardKeyNeedleData.GetAt(jacquardData.PositionFrom + index) | ConstantsCodes.ColorIndexUseJacquardColor;
                }
            }

            // positionRight holds the offset where the current run began; oldColor is the value of
            // that run.
            int positionRight = 0;
            int oldColor = colors[0];

            for (Int32 index = 0; index < colors.Length; index++)
            {
                // A change in value closes the run that ended at index - 1; the final run is never
                // closed inside the loop and is built after it.
                if (colors[index] != oldColor)
                {
                    JacquardData jacquard = new JacquardData();

                    // fill left corner
                    jacquard.PositionFrom = jacquardData.PositionFrom + positionRight;
                    jacquard.PositionTo = jacquardData.PositionFrom + index - 1;
                    jacquard.Colors = new List<Lanvemex.Components.Data.Key16>();

                    // add new color corner
                    if ((ushort)(colors[positionRight] & ConstantsCodes.ColorIndexUseJacquardColor) == ConstantsCodes.ColorIndexUseJacquardColor)
                    {
                        // ANDing with SetNoJacquard clears the SetJacquard bit, and with it the
                        // tag, when that tag occupies the same bit, so the table is searched with
                        // the plain key.
                        ITableItemJacquard jacquardNew = this.tableJacquard.Get(new Lanvemex.Components.Data.Key16((UInt16)(colors[positionRight] & (UInt16)JacquardKeyCodes.SetNoJacquard)));
                        if (jacquardNew != null)
                        {
                            foreach (IJacquardColorSequence colorNumber in jacquardNew.GetColorSequence(JacquardColorSequenceNumber.First))
                            {
                                jacquard.Colors.Add(colorNumber.ColorIndex);
                            }
                        }
                    }
                    else if (colors[positionRight] > ConstantsDesigns.ColorNumberEmpty)
                    {
                        jacquard.Colors.Add(new Lanvemex.Components.Data.Key16((UInt16)colors[positionRight]));
                    }

                    jacquard.JacquardKey = jacquardData.JacquardKey;
                    jacquard.JacquardKeyLeftNeighbor = jacquardData.JacquardKeyLeftNeighbor;
                    jacquard.JacquardKeyRigthNeighbor = jacquardData.JacquardKeyRigthNeighbor;
                    jacquard.IsLeft = jacquardData.IsLeft;
                    // Neighbor keys, side flag, position index and row are copied from the whole
                    // corner, so every piece keeps the corner's identity.
                    jacquard.PositionIndex = jacquardData.PositionIndex;
                    jacquard.Row = jacquardData.Row;
                    jacquards.Add(jacquard);

                    oldColor = colors[index];
                    positionRight = index;
                }
            }

            // Closes the last run, which reaches the end of the corner; a corner with a single
            // color returns just this one piece.
            JacquardData jacquardLast = new JacquardData();

            // fill right corner
            jacquardLast.PositionFrom = jacquardData.PositionFrom + positionRight;
            jacquardLast.PositionTo = jacquardData.PositionFrom + colors.Length - 1;
            jacquardLast.Colors = new List<Lanvemex.Components.Data.Key16>();

            // add new color corner
            if ((ushort)(colors[positionRight] & ConstantsCodes.ColorIndexUseJacquardColor) == ConstantsCodes.ColorIndexUseJacquardColor)
            {
                // Same lookup as for the earlier runs; an unknown key leaves the piece with no
                // colors.
                ITableItemJacquard jacquardLastColor = this.tableJacquard.Get(new Lanvemex.Components.Data.Key16((UInt16)(colors[positionRight] & (UInt16)JacquardKeyCodes.SetNoJacquard)));
                if (jacquardLastColor != null)
                {
                    foreach (IJacquardColorSequence colorNumber in jacquardLastColor.GetColorSequence(JacquardColorSequenceNumber.First))
                    {
                        jacquardLast.Colors.Add(colorNumber.ColorIndex);
                    }
                }
            }
            else if (colors[positionRight] > ConstantsDesigns.ColorNumberEmpty)
            {
                jacquardLast.Colors.Add(new Lanvemex.Components.Data.Key16((UInt16)colors[positionRight]));
            }

            jacquardLast.JacquardKey = jacquardData.JacquardKey;
            jacquardLast.JacquardKeyLeftNeighbor = jacquardData.JacquardKeyLeftNeighbor;
            jacquardLast.JacquardKeyRigthNeighbor = jacquardData.JacquardKeyRigthNeighbor;
            jacquardLast.IsLeft = jacquardData.IsLeft;
            jacquardLast.PositionIndex = jacquardData.PositionIndex;
            jacquardLast.Row = jacquardData.Row;
            jacquards.Add(jacquardLast);

            return jacquards;
        }

        /// <summary>
        /// Reset carriage directions to be used on each row of the current design.
        /// </summary>
        /// <param name="startDirection">The carriage direction to use for the first row.</param>
        /// <param name="applyToSelection">if set to <c>true</c> the directions are applied to the current design.</param>
        private void SetCarriageDirections(IControlDataEnums.CarriageDirection startDirection, bool applyToSelection)
        {
            this.rowCarriageDirections.Clear();
            foreach (var startTestRow in this.selectionRanges)
            {
                for (Int32 correctedRow = startTestRow.FromRowIndex; correctedRow <= startTestRow.ToRowIndex; correctedRow++)
                {
                    IRowData row = this.StateData.GetRowByIndex(correctedRow);
                    IControlDataCarriageDirection carriageDirectionData = row.GetOrDefault<IControlDataCarriageDirection>(ControlDataKind.CarriageDirection);
                    // Empty direction data is still recorded, so FindCornerJacquards finds an
                    // entry for every processed row.
                    this.rowCarriageDirections[correctedRow] = carriageDirectionData;
                    if (!carriageDirectionData.IsEmpty)
                    {
                        // Only rows that already have direction data get the new instruction; the
                        // row itself changes only when applyToSelection is true.
                        IControlDataCarriageDirectionRw carriageDirectionDataRw = carriageDirectionData.GetWriteable();
                        carriageDirectionDataRw.CarriageDirectionInstruction = startDirection;
                        this.rowCarriageDirections[correctedRow] = carriageDirectionDataRw as IControlDataCarriageDirection;
                        if (applyToSelection)
                        {
                            row.Set(ControlDataKind.CarriageDirection, carriageDirectionDataRw);
                        }
                    }

                    // The flip happens for every row, empty or not, so a row's direction depends
                    // on its position in the ranges.
                    switch (startDirection)
                    {
                        case IControlDataEnums.CarriageDirection.RightToLeft:
                            startDirection = IControlDataEnums.CarriageDirection.LeftToRight;
                            break;
                        case IControlDataEnums.CarriageDirection.LeftToRight:
                            startDirection = IControlDataEnums.CarriageDirection.RightToLeft;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the new Jacquard in the pattern.
        /// </summary>
        /// <param name="jacquardBeginProperties">The properties of the first Jacquard data in border.</param>
        private void CreateNewJacquard(JacquardData jacquardBeginProperties)
        {
            // The source Jacquard is found by the piece's key with the SetJacquard bit cleared.
            ITableItemJacquard jacquard = this.tableJacquard.Get(new Lanvemex.Components.Data.Key16((UInt16)(jacquardBeginProperties.JacquardKey.Key & (UInt16)JacquardKeyCodes.SetNoJacquard)));
            // The mask is indexed by RowIndex, so row indexes have to stay below NrOfRows; every
            // row gets an all-false array of NrOfNeedles bits.
            BitArray[] needles = new BitArray[this.StateData.NrOfRows];
            foreach (IRowData oRow in this.StateData.Rows)
            {
                needles[oRow.RowIndex] = new BitArray(this.StateData.NrOfNeedles, false);
            }

            for (var i = jacquardBeginProperties.PositionFrom; i <= jacquardBeginProperties.PositionTo; i++)
            {
                needles[jacquardBeginProperties.Row.RowIndex].Set(i, true);
            }

            this.jacquardEditor.JacquardArea = needles;

            // Find the colors of the border that the Jacquard does not use yet
            List<Lanvemex.Components.Data.Key16> colorsAdd = new List<Lanvemex.Components.Data.Key16>();
            Boolean allColorsFound = true;
            foreach (Lanvemex.Components.Data.Key16 colorIndex in jacquardBeginProperties.Colors)
            {
                // A color counts as present when its index matches any color index in the source's
                // first sequence.
                if (!jacquard.GetColorSequence(JacquardColorSequenceNumber.First).Any(colorSequence => colorSequence.ColorIndex.Key == colorIndex.Key))
                {
                    colorsAdd.Add(colorIndex);
                    allColorsFound = false;
                }
            }

            if (!allColorsFound || jacquard.ColorUsage != JacquardUseColors.UseJacquardColor)
            {
                // The copy gets the next free main key and the source's needle, sinker, plate,
                // feeder and page settings, but is forced to use Jacquard colors.
                ITableItemJacquardRw newJacquard = this.tableJacquard.CreateItem();
                newJacquard.Key = this.tableJacquard.GetNextFreeMainKey();
                newJacquard.ColorUsage = JacquardUseColors.UseJacquardColor;
                newJacquard.IsSinkerFrontSingle = jacquard.IsSinkerFrontSingle;
                newJacquard.IsSinkerFrontBack = jacquard.IsSinkerFrontBack;
                newJacquard.IsSinkerFrontFront = jacquard.IsSinkerFrontFront;
                newJacquard.IsSinkerFrontDouble = jacquard.IsSinkerFrontDouble;
                newJacquard.IsNeedleKnitting = jacquard.IsNeedleKnitting;
                newJacquard.IsNeedleTucking = jacquard.IsNeedleTucking;
                newJacquard.IsRearNeedleMissRacking = jacquard.IsRearNeedleMissRacking;
                newJacquard.IsFeederDraw = jacquard.IsFeederDraw;
                newJacquard.IsLiftPlateAlone = jacquard.IsLiftPlateAlone;
                newJacquard.IsLiftPlateRearNeedle = jacquard.IsLiftPlateRearNeedle;
                newJacquard.IsCardReverse = jacquard.IsCardReverse;
                newJacquard.PageNumber = jacquard.PageNumber;
                newJacquard.CamLever = jacquard.CamLever;
                newJacquard.UseSecondColorSequence = jacquard.UseSecondColorSequence;
                Lanvemex.Components.Data.Key16 jacquardBase = new Lanvemex.Components.Data.Key16(ConstantsCodes.JacquardNewIndication);
                Lanvemex.Components.Data.Key16 jacquardNew = new Lanvemex.Components.Data.Key16(ConstantsCodes.JacquardNewIndication);

                // Add the default color sequences
                foreach (var color in colorsAdd)
                {
                    IJacquardColorSequenceRw colorSequence = newJacquard.CreateColorSequenceItem(color, jacquardBase, jacquardNew, false);
                    newJacquard.AddColorSequenceItem(JacquardColorSequenceNumber.First, colorSequence);
                }

                // add the other color sequences
                foreach (var colorSequence in jacquard.GetColorSequence(JacquardColorSequenceNumber.First))
                {
                    IJacquardColorSequenceRw colorSequenceRw = newJacquard.CreateColorSequenceItem(colorSequence.ColorIndex, colorSequence.StitchLengthFront, colorSequence.StitchLengthRear, colorSequence.IsUserAddedColor);
                    newJacquard.AddColorSequenceItem(JacquardColorSequenceNumber.First, colorSequenceRw);
                }

                // replace the mother colors at second 
                if (jacquard.GetColorSequence(JacquardColorSequenceNumber.Second).Any())
                {
                    foreach (var colorSequence in jacquard.GetColorSequence(JacquardColorSequenceNumber.Second))
                    {
                        IJacquardColorSequenceRw colorSequenceRw = newJacquard.CreateColorSequenceItem(colorSequence.ColorIndex, colorSequence.StitchLengthFront, colorSequence.StitchLengthRear, colorSequence.IsUserAddedColor);
                        newJacquard.AddColorSequenceItem(JacquardColorSequenceNumber.Second, colorSequenceRw);
                    }

                    foreach (Lanvemex.Components.Data.Key16 color in colorsAdd)
                    {
                        IJacquardColorSequenceRw colorSequenceRw = newJacquard.CreateColorSequenceItem(color, jacquardBase, jacquardNew, false);
                        newJacquard.AddColorSequenceItem(JacquardColorSequenceNumber.Second, colorSequenceRw);
                    }
                }

                this.jacquardEditor.DrawJacquardToWorkingArea((ITableItemJacquard)newJacquard, false);
            }
            else
            {
                this.jacquardEditor.DrawJacquardToWorkingArea(jacquard, false);
            }
        }

        private void FixBorderBetweenRows(int firstRowIndex)
        {
            // Get current row
            IRowData rowData = this.StateData.GetRowByIndex(firstRowIndex);
            INeedleDataJacquardKey keyDataCurrentRow = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);

            // Find the columns where the Jacquard key changes on the current row.
            List<Int32> changes = new List<Int32>();
            Lanvemex.Components.Data.Key16 key = new Lanvemex.Components.Data.Key16((UInt16)keyDataCurrentRow.GetAt(ConstantsDesigns.NumberOfColumnsInBorderLeft));
            // The first scanned column counts as a change only when its key is nonzero; later
            // columns count whenever the key differs from the one before.
            if (key.Key != 0)
            {
                changes.Add(ConstantsDesigns.NumberOfColumnsInBorderLeft);
            }

            for (Int32 jacquardIndex = ConstantsDesigns.NumberOfColumnsInBorderLeft + 1; jacquardIndex <= keyDataCurrentRow.Length - 1; jacquardIndex++)
            {
                Lanvemex.Components.Data.Key16 newKey = new Lanvemex.Components.Data.Key16((UInt16)(keyDataCurrentRow.GetAt(jacquardIndex)));
                if (newKey.Key != key.Key)
                {
                    changes.Add(jacquardIndex);
                    key = newKey;
                }
            }

            List<JacquardData> createSideJacquards2 = new List<JacquardData>();
            for (int index = 0; index < changes.Count; index++)
            {
                int jacquardIndex = changes[index];
                Lanvemex.Components.Data.FKey16 keyNeedle = keyDataCurrentRow.GetAt(jacquardIndex);
                if (keyNeedle.Key > ConstantsDesigns.JacquardKeyEmpty)
                {
                    // A range runs to just before the next change; the last range ends at
                    // NrOfNeedles minus NumberOfColumnsInBorderRight.
                    int lastIndexOfJacquard = (index < changes.Count - 1) ?
                        changes[index + 1] - 1 : this.StateData.NrOfNeedles - ConstantsDesigns.NumberOfColumnsInBorderRight;

                    JacquardData jd = new JacquardData();
                    jd.PositionFrom = jacquardIndex;
                    jd.PositionTo = lastIndexOfJacquard;
                    jd.JacquardKey = new Lanvemex.Components.Data.Key16((UInt16)keyDataCurrentRow.GetAt(jacquardIndex));
                    jd.Row = rowData;
                    jd.PositionIndex = 0;
                    // The left neighbor defaults to JacquardNeighbor and is replaced by the key
                    // left of the start when that index exists; the right neighbor is set only
                    // when a needle follows the end.
                    jd.JacquardKeyLeftNeighbor = new Lanvemex.Components.Data.Key16(ConstantsCodes.JacquardNeighbor);

                    if (jd.PositionFrom - 1 >= 0)
                    {
                        jd.JacquardKeyLeftNeighbor = new Lanvemex.Components.Data.Key16((UInt16)keyDataCurrentRow.GetAt(jd.PositionFrom - 1));
                    }

                    if (jd.PositionTo < keyDataCurrentRow.Length - 1)
                    {
                        jd.JacquardKeyRigthNeighbor = new Lanvemex.Components.Data.Key16((UInt16)keyDataCurrentRow.GetAt(jd.PositionTo + 1));
                    }

                    createSideJacquards2.Add(jd);
                }
            }

            // Several sides on one row get odd PositionIndex values 1, 3, 5 in scan order; a
            // single side keeps PositionIndex 0, and a row with no keyed run adds nothing.
            if (createSideJacquards2.Count() > 1)
            {
                // if more than one side create only corners
                int cornerPosition = 1;
                foreach (JacquardData jacquardData in createSideJacquards2)
                {
                    jacquardData.PositionIndex = cornerPosition;
                    this.createSideJacquards.Add(jacquardData);
                    cornerPosition = cornerPosition + 2;
                }
            }
            else if (createSideJacquards2.Count() == 1)
            {
                this.createSideJacquards.Add(createSideJacquards2.First());
            }
        }

        #endregion

        /// <summary>
        /// Describes one needle range on one row: a side found by FixBorderBetweenRows, a corner
        /// derived from two sides, or a single-color piece of a corner. From and To are inclusive
        /// needle indexes, and a range is empty once From exceeds To.
        /// </summary>
        private sealed class JacquardData
        {
            #region Private fields
            private List<Lanvemex.Components.Data.Key16> colors;     // List of needle colors
            private Lanvemex.Components.Data.Key16 jacquardKey;         // Ref to the Jacquards table
            private Lanvemex.Components.Data.Key16 jacquardKeyLeftNeighbor;  // jacquard on left side has also a jacquard on that side  
            private Lanvemex.Components.Data.Key16 jacquardKeyRigthNeighbor; // jacquard on right side has also a jacquard on that side  
            private Boolean isLeft;                           // Is this Jacquard data on left side of the design's Jacquard
            private Int32 from;                                // Index of the first column with a Jacquard
            /// <summary>
            /// Backs PositionIndex: 0 for a single side on its row, odd numbers for several sides;
            /// pieces copy it from their corner.
            /// </summary>
            private Int32 index;
            private Int32 to;                                  // Index of the last column with a Jacquard
            /// <summary>
            /// The row the range lies on; a corner may sit on the current row or on the next one.
            /// </summary>
            private IRowData row;
            #endregion

            #region Constructors
            #endregion

            #region Public methods and properties
            public List<Lanvemex.Components.Data.Key16> Colors
            {
                get { return this.colors; }
                set { this.colors = value; }
            }

            public Lanvemex.Components.Data.Key16 JacquardKey
            {
                get { return this.jacquardKey; }
                set { this.jacquardKey = value; }
            }

            public Lanvemex.Components.Data.Key16 JacquardKeyLeftNeighbor
            {
                get { return this.jacquardKeyLeftNeighbor; }
                set { this.jacquardKeyLeftNeighbor = value; }
            }

            public Lanvemex.Components.Data.Key16 JacquardKeyRigthNeighbor
            {
                get { return this.jacquardKeyRigthNeighbor; }
                set { this.jacquardKeyRigthNeighbor = value; }
            }

            public Boolean IsLeft
            {
                get { return this.isLeft; }
                set { this.isLeft = value; }
            }

            public Int32 PositionFrom
            {
                get { return this.from; }
                set { this.from = value; }
            }

            public Int32 PositionIndex
            {
                get { return this.index; }
                set { this.index = value; }
            }

            public Int32 PositionTo
            {
                get { return this.to; }
                set { this.to = value; }
            }

            public IRowData Row
            {
                get { return this.row; }
                set { this.row = value; }
            }

            #endregion

            #region Event handling
            #endregion

            #region Private methods
            #endregion

        }

        /// <summary>
        /// An inclusive range of row indexes; ToRowIndex itself is processed.
        /// </summary>
        private sealed class RowRangeData
        {
            #region Private fields

            private Int32 from;
            private Int32 to;

            #endregion

            #region Constructors

            #endregion

            #region Public methods and properties

            public Int32 FromRowIndex
            {
                get { return this.from; }
                set { this.from = value; }
            }

            public Int32 ToRowIndex
            {
                get { return this.to; }
                set { this.to = value; }
            }

            #endregion

            #region Event handling

            #endregion

            #region Private methods

            #endregion
        }

        /// <summary>
        /// Is jacquard is set / position
        /// </summary>
        [Flags]
        private enum JacquardKeyCodes : UInt16
        {
            /// <summary>
            /// Undefined jacquard: no jacquard and not empty
            /// </summary>
            SetNoJacquard = 0xBFFF,

            /// <summary>
            /// Bitwise complement of SetNoJacquard within 16 bits, so ANDing a key with
            /// SetNoJacquard clears exactly this bit.
            /// </summary>
            SetJacquard = 0x4000
        }
    }
}
