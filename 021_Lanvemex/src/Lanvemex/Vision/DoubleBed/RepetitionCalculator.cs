/*
 * Repeats a double-bed knitting element or pattern element by copying four kinds of marked regions
 * from a source state into a larger target. Construction runs Init once: it pairs the marked
 * rectangles into repetition units, groups them into columns and rows, checks their sizes, and
 * records the result in IsValid with the reasons in Messages. CalculatorSplit objects set the
 * width, height and intra-height reference flags on the units, so they must be built before the
 * step sizes, which sum only the flagged units. GetRepetitionFromExpansion turns a requested
 * expansion into repetition counts. The two Create methods then size a target from the larger
 * count, shift every shared unit by column and row offsets, and copy the regions with change
 * notification suspended.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Lanvemex.Vision.Data.PatternData;

namespace Lanvemex.Vision.DoubleBed
{
    /// <summary>
    /// Holds one list of repetition units and its row and column groupings, built once by Init.
    /// InitializeState moves the same units in place on each Create call, so a single instance
    /// carries positional state from one call to the next.
    /// </summary>
    internal sealed class RepetitionCalculator
        : RepetitionCalculatorBase
    {
        /// <summary>
        /// Units grouped by the Y coordinate of the union of their square and horizontal marker
        /// rectangles, so each key is the top edge of one row of units.
        /// </summary>
        private IGrouping<int, RepetitionUnit>[] rowGroups;
        /// <summary>
        /// One CalculatorSplit per distinct doublet pair range. Building them sets the reference
        /// flags on the units, and the step size calculation depends on those flags.
        /// </summary>
        private HashSet<CalculatorSplit> splits;
        /// <summary>
        /// Units grouped by the X coordinate of the same union rectangle used for rowGroups, so
        /// each key is the left edge of one column of units.
        /// </summary>
        private IGrouping<int, RepetitionUnit>[] columnGroups;
        /// <summary>
        /// Cleared and refilled by Init in the order of the BlackN rectangles, so each unit's Index
        /// is its position in that order.
        /// </summary>
        private readonly List<RepetitionUnit> repetitionUnits = new List<RepetitionUnit>();

        /// <summary>
        /// The range of a repetition inside the unit (kept as set; nothing sets it, so the intra
        /// size is the unit size).
        /// </summary>
        public CartesianRectangle? IntraRepetitionUnitRange { get; set; }

        /// <summary>
        /// Gets the <see cref="TraceSwitch"/> to control debug output.
        /// </summary>
        private static readonly TraceSwitch traceSwitch = new TraceSwitch(nameof(RepetitionCalculator), nameof(RepetitionCalculator));

        /// <summary>
        /// Gets the <see cref="TraceSwitch"/> to control debug output.
        /// </summary>
        public static TraceSwitch TraceSwitch
        {
            get { return traceSwitch; }
        }

        /// <summary>
        /// The base constructor runs first. Init then analyses the source state, and IsValid is
        /// false when the marked regions are missing or inconsistent, with the reasons in Messages.
        /// </summary>
        public RepetitionCalculator(IKnittingElementData knittingElement, IPatternElementData patternElement, bool considerTolerance)
            : base(knittingElement, patternElement, considerTolerance)
        {
            IsValid = Init(SourceStateData);
        }

        /// <summary>
        /// Recreates TargetKnittingElement at the enlarged size and fills it by replication. Width
        /// and height both use the larger of the two requested factors.
        /// </summary>
        public override IKnittingElementData CreateKnittingElement(Dimension<int> repetitionFactor)
        {
            var sourceState = SourceRegionizedKnittingElementData.StateData;
            var destinationState = TargetKnittingElement.StateData;

            // The previous suspension flag is saved so that the restore at the end returns to the
            // caller's setting and does not simply turn notification back on.
            bool suppressUndo = ChangeNotification.IsSuspended;
            ChangeNotification.IsSuspended = true;
            destinationState.Rows = destinationState.Rows.ToArray();
            // The factor is clamped to at least 1, so a zero or negative request keeps the source
            // size.
            int repetition = Math.Max(repetitionFactor.Width, repetitionFactor.Height);

            repetition = Math.Max(1, repetition);

            // Each extra repetition adds one absolute step. Example: 40 needles, a step width of
            // 12 and a factor of 3 give 40 + 2 * 12 = 64 needles. Rows grow the same way with the
            // step height.
            int newWidth = sourceState.NrOfNeedles + (repetition - 1) * Math.Abs(InternalIncreasingStepSize.Width);
            int newHeight = sourceState.NrOfRows + (repetition - 1) * Math.Abs(InternalIncreasingStepSize.Height);
            // The technology info is looked up from the Id of the first region in the host
            // element's state. First() throws if that region list is empty.
            var technology = KnittingElementRegions.GetKnittingTechnologyInfo(SourceKnittingElementHost.KnittingElement.StateData.Regions.First().Id);
            var knittingElementType = SourceRegionizedKnittingElementData.KnittingElementType;

            TargetKnittingElement.Create(newWidth, newHeight, knittingElementType, technology);

            // StateData is read again after Create, so the replication writes into the state as it
            // stands once the element has been recreated.
            var destinationState_2 = TargetKnittingElement.StateData;

            InitializeState(destinationState_2, sourceState, repetition);

            // The flag is restored only on the normal path, after InitializeState has returned.
            ChangeNotification.IsSuspended = suppressUndo;

            return TargetKnittingElement;
        }

        /// <summary>
        /// Builds a new pattern element from the dependency injection factory, with the same size
        /// rule as CreateKnittingElement. Unlike that method, the element is created before change
        /// notification is suspended.
        /// </summary>
        public override IPatternElementData CreatePatternElement(Dimension<int> repetitionFactor)
        {
            var sourceState = SourcePatternElementData.StateData;

            var data = Lanvemex.DependencyInjectionFactory.GetInstance<IPatternElementData>();

            int repetition = Math.Max(repetitionFactor.Width, repetitionFactor.Height);

            repetition = Math.Max(1, repetition);

            int newWidth = sourceState.NrOfNeedles + (repetition - 1) * Math.Abs(InternalIncreasingStepSize.Width);
            int newHeight = sourceState.NrOfRows + (repetition - 1) * Math.Abs(InternalIncreasingStepSize.Height);

            data.CreatePatternElement(newWidth, newHeight);
            bool suppressUndo = ChangeNotification.IsSuspended;
            ChangeNotification.IsSuspended = true;

            var destState = data.StateData;
            InitializeState(destState, sourceState, repetition);

            ChangeNotification.IsSuspended = suppressUndo;

            return data;
        }

        /// <summary>
        /// Converts an expansion size into per-axis repetition counts using IncreasingStepSize. Any
        /// axis with a zero step gets a count of 1 after the final clamp.
        /// </summary>
        public override Dimension<int> GetRepetitionFromExpansion(Dimension<int> expansion)
        {
            int widthRepetition, heightRepetition;

            if (IncreasingStepSize.Width == 0)
            {
                widthRepetition = 0;
            }
            else
            {
                // Subtracts the width of IntraRepetitionUnitRange, or of a default rectangle when
                // it is null. Integer division then counts the whole steps that fit. Example:
                // expansion 25, step 10, intra width 0 gives 25 / 10 + 1 = 3.
                widthRepetition = Math.Abs(expansion.Width) - IntraRepetitionUnitRange.GetValueOrDefault().Width;
                widthRepetition = widthRepetition / Math.Abs(IncreasingStepSize.Width) + 1;
            }

            if (IncreasingStepSize.Height == 0)
            {
                heightRepetition = 0;
            }
            else
            {
                // Same rule as the width. A numerator smaller than one step truncates to 0, giving
                // a count of 1. A negative numerator truncates toward zero, and the clamp below
                // keeps the result at least 1.
                heightRepetition = Math.Abs(expansion.Height) - IntraRepetitionUnitRange.GetValueOrDefault().Height;
                heightRepetition = heightRepetition / Math.Abs(IncreasingStepSize.Height) + 1;
            }

            // A zero expansion in both directions always means a single repetition, whatever the
            // step sizes are.
            if (expansion.Width == 0 && expansion.Height == 0)
            {
                widthRepetition = 1;
                heightRepetition = 1;
            }

            // This clamp covers zero steps and expansions smaller than the intra range, so callers
            // never receive a count below 1.
            widthRepetition = Math.Max(1, widthRepetition);
            heightRepetition = Math.Max(1, heightRepetition);

            return new Dimension<int>(widthRepetition, heightRepetition);
        }

        /// <summary>
        /// Validates the range map and builds the unit graph. Every failure adds a message and
        /// returns false, leaving the groups and splits from the failing call unset or stale. Only
        /// a full success reaches the step size calculation.
        /// </summary>
        protected sealed override bool Init(IStateDataBase stateData)
        {
            var rangeMap = stateData.GetRangeMap(NeedleRangeMark.Empty);
            var success = true;

            // All four checks run before returning, so every missing mark kind is reported in
            // Messages, not only the first.
            if (!rangeMap.ContainsKey(NeedleRangeMark.BlackN))
            {
                Messages.Add(new ExceptionInfoIncorrectRangeMapMissingBlackN());
                success = false;
            }

            if (!rangeMap.ContainsKey(NeedleRangeMark.WhiteN))
            {
                Messages.Add(new ExceptionInfoIncorrectRangeMapMissingWhiteN());
                success = false;
            }

            if (!rangeMap.ContainsKey(NeedleRangeMark.BlackBCN))
            {
                Messages.Add(new ExceptionInfoIncorrectRangeMapMissingBlackBCN());
                success = false;
            }

            if (!rangeMap.ContainsKey(NeedleRangeMark.WhiteBCN))
            {
                Messages.Add(new ExceptionInfoIncorrectRangeMapMissingWhiteBCN());
                success = false;
            }

            if (!success)
            {
                return false;
            }

            // Each BlackN area must own exactly one WhiteN area, so unequal counts fail before any
            // pairing is tried.
            if (rangeMap[NeedleRangeMark.BlackN].Count != rangeMap[NeedleRangeMark.WhiteN].Count)
            {
                Messages.Add(new ExceptionInfoIncorrectRangeMapDifferentNumberOfNonContiguousAreas());
                return false;
            }

            //
            // Create a graph detailing location of each repetition of the band motif.
            //
            this.repetitionUnits.Clear();

            int index = 0;

            foreach (var doubletPair in rangeMap[NeedleRangeMark.BlackN])
            {
                var testRect = doubletPair;
                // Inflating by one cell in every direction lets rectangles that merely touch the
                // doublet pair count as intersecting it.
                testRect.Inflate(1, 1);

                // Exactly one WhiteN square must touch each doublet pair. None, or two or more, is
                // reported as inconsistent.
                var squares = rangeMap[NeedleRangeMark.WhiteN].Where(r => r.IntersectsWith(testRect)).ToArray();

                if (squares.Length != 1)
                {
                    Messages.Add(new ExceptionInfoIncorrectRangeMapInconsistentNonContiguousAreas());
                    return false;
                }

                var squareInDoubletPair = squares.First();

                // The horizontal marker is searched around the doublet pair, while the vertical
                // marker below is searched around the horizontal marker, so the four rectangles
                // form a chain.
                var horizontal = rangeMap[NeedleRangeMark.BlackBCN].Where(r => r.IntersectsWith(testRect)).ToArray();

                if (horizontal.Length != 1)
                {
                    Messages.Add(new ExceptionInfoIncorrectRangeMapMissingBlackOrWhiteNRegion());
                    return false;
                }

                var horizontalMarkerRect = horizontal.First();

                testRect = horizontalMarkerRect;
                testRect.Inflate(1, 1);

                var vertical = rangeMap[NeedleRangeMark.WhiteBCN].Where(r => r.IntersectsWith(testRect)).ToArray();

                if (vertical.Length != 1)
                {
                    Messages.Add(new ExceptionInfoIncorrectRangeMapMissingBlackOrWhiteBCNRegion());
                    return false;
                }

                var verticalMarkerRect = vertical.First();

                var unit = new RepetitionUnit(squareInDoubletPair, doubletPair, horizontalMarkerRect, verticalMarkerRect);

                // Indices follow the BlackN enumeration order and appear only in the split
                // descriptions.
                unit.Index = index++;

                this.repetitionUnits.Add(unit);
            }

            // Units whose square and horizontal marker union starts at the same X share a column,
            // and units starting at the same Y share a row. A unit therefore belongs to exactly
            // one of each.
            this.columnGroups = this.repetitionUnits.GroupBy(unit => CartesianRectangle.Union(unit.SquareRange, unit.HorizontalMarkerRange).X).ToArray();
            this.rowGroups = this.repetitionUnits.GroupBy(unit => CartesianRectangle.Union(unit.SquareRange, unit.HorizontalMarkerRange).Y).ToArray();

            //
            // Verify all doublet pairs in a column are the same width and horizontal markers initial sizes equal each other
            //
            foreach (var group in this.columnGroups)
            {
                // The first unit of each column is the reference. Every unit in the column must
                // match its union width and its absolute unit width.
                var unit = group.First();
                var range = CartesianRectangle.Union(unit.SquareRange, unit.HorizontalMarkerRange);
                var width = range.Width;
                var unitWidth = Math.Abs(unit.UnitSize.Width);

                foreach (var other in group)
                {
                    range = CartesianRectangle.Union(other.SquareRange, other.HorizontalMarkerRange);
                    var otherWidth = range.Width;
                    var otherUnitWidth = Math.Abs(other.UnitSize.Width);

                    if (width != otherWidth)
                    {
                        Messages.Add(new ExceptionInfoIncorrectRangeMapInvalidCodeSampleWidths());
                        return false;
                    }

                    if (unitWidth != otherUnitWidth)
                    {
                        Messages.Add(new ExceptionInfoIncorrectRangeMapInvalidCodeSamples());
                        return false;
                    }
                }
            }

            //
            // Verify all doublet squares in the same row are the same height and vertical markers initial sizes equal each other
            //
            foreach (var group in this.rowGroups)
            {
                // Rows are checked the same way on heights: the union height and the absolute unit
                // height must match the first unit in the row.
                var unit = group.First();
                var range = CartesianRectangle.Union(unit.SquareRange, unit.HorizontalMarkerRange);
                var height = range.Height;
                var unitHeight = Math.Abs(unit.UnitSize.Height);

                foreach (var other in group)
                {
                    range = CartesianRectangle.Union(other.SquareRange, other.HorizontalMarkerRange);
                    var otherHeight = range.Height;
                    var otherUnitHeight = Math.Abs(other.UnitSize.Height);

                    if (height != otherHeight)
                    {
                        Messages.Add(new ExceptionInfoIncorrectRangeMapInvalidCodeSampleHeights());
                        return false;
                    }

                    if (unitHeight != otherUnitHeight)
                    {
                        Messages.Add(new ExceptionInfoIncorrectRangeMapInvalidVerticalMarkerSizes());
                        return false;
                    }
                }
            }

            // Duplicate doublet ranges are removed first, so units that share a doublet range
            // share one split. Each split constructor sets reference flags immediately.
            this.splits = new HashSet<CalculatorSplit>();

            foreach (var startRange in EnumerableTExtension.ToHashSet(this.repetitionUnits.Select(unit => unit.DoubletPairRange)))
            {
                var split = new CalculatorSplit(this, startRange);
                this.splits.Add(split);
            }

            // Must run after the splits are built, because the sums below read the
            // IsWidthReference, IsHeightReference and IsIntraHeightReference flags the splits
            // assign.
            CalculateRepetitionUnitSizes();

            return true;
        }

        //
        // Calculates the size of both the repetition unit and the intra repetition
        //
        private void CalculateRepetitionUnitSizes()
        {
            // With no units, both step sizes become Empty, and InitializeState then has no units
            // to shift or copy.
            if (this.repetitionUnits.Count == 0)
            {
                IncreasingStepSize = Dimension<int>.Empty;
                InternalIncreasingStepSize = Dimension<int>.Empty;
                return;
            }

            // A single unit takes its UnitSize as the step, keeping its sign. The multi-unit path
            // below always yields non-negative sums of absolute values.
            if (this.repetitionUnits.Count == 1)
            {
                // Only one item? cheat a little!
                var unit = this.repetitionUnits.First();
                InternalIncreasingStepSize = unit.UnitSize;
                IncreasingStepSize = InternalIncreasingStepSize;

                // The intra step replaces the public step only when IntraRepetitionUnitRange has a
                // value. InternalIncreasingStepSize, which drives the target size, stays the full
                // unit size.
                if (IntraRepetitionUnitRange != null)
                {
                    IncreasingStepSize = unit.GetIntraRepetitionUnit(SourceStateData);
                }

                return;
            }

            if (this.repetitionUnits.Count > 1)
            {
                int overallWidth = 0,
                    overallHeight = 0,
                    sectionHeight = 0;

                if (this.rowGroups != null)
                {
                    foreach (var group in this.rowGroups)
                    {
                        // Each row's width is the sum of the absolute widths of its
                        // width-reference units, and the widest row wins. Example: references of
                        // width 4 and -6 give a row width of 10.
                        int rowWidth = group.Where((r) => r.IsWidthReference).Sum((r) => Math.Abs(r.UnitSize.Width));

                        overallWidth = Math.Max(overallWidth, rowWidth);
                    }
                }

                if (this.columnGroups != null)
                {
                    foreach (var group in this.columnGroups)
                    {
                        // Column heights sum the absolute heights of height-reference units. The
                        // intra sum adds the absolute intra heights of intra-height-reference
                        // units, and the maximum over columns of each is kept.
                        int columnHeight = group.Where((r) => r.IsHeightReference).Sum((r) => Math.Abs(r.UnitSize.Height));
                        int intraColumnHeight = group.Where((r) => r.IsIntraHeightReference).Sum((r) => GetIntraRepetitionUnitHeight(r));

                        overallHeight = Math.Max(overallHeight, columnHeight);
                        sectionHeight = Math.Max(sectionHeight, intraColumnHeight);
                    }
                }

                // Update public properties
                InternalIncreasingStepSize = new Dimension<int>(overallWidth, overallHeight);
                IncreasingStepSize = InternalIncreasingStepSize;

                // With an intra range set, the public step keeps the overall width but uses the
                // intra section height.
                if (IntraRepetitionUnitRange != null)
                {
                    IncreasingStepSize = new Dimension<int>(overallWidth, sectionHeight);
                }
            }
        }

        /// <summary>
        /// Clears the destination, shifts each unit to its place for the given factor, then copies
        /// the four marked regions. With a factor below 2, nothing is cleared, moved or copied.
        /// </summary>
        private void InitializeState(IStateDataBase destinationState, IStateDataBase sourceState, int replicationFactor)
        {
            if (replicationFactor < 2)
            {
                return;
            }

            SetAllPositionsTransparent(destinationState);

            // Positions are reset first, so each call starts its MoveBy shifts from the reset
            // positions.
            this.repetitionUnits.ForEach(unit => unit.ResetPosition());

            // From factor 2 on the units are shifted by (factor - 1) unit sizes.
            if (replicationFactor >= 2)
            {
                // Horizontal shift: the absolute reference widths of all columns to the left are
                // summed. A unit with a negative width in a column that has a width reference also
                // adds its own absolute width. The total is then scaled by factor - 1.
                foreach (var group in this.rowGroups)
                {
                    // Update column positions in proper order to go left to right
                    var orderedItems = group.OrderBy(unit => unit.SquareRange.X);

                    foreach (var repetitionUnit in orderedItems)
                    {
                        // Finds the column group that holds this unit. Column keys are left edges,
                        // so a smaller key means a column further left.
                        var currentVerticalGroup = this.columnGroups.First(x => x.Contains(repetitionUnit));

                        // Early columns in this row group will not change
                        int column = 0;

                        // A column to the left with no width-reference unit contributes 0.
                        foreach (var verticalGroup in this.columnGroups.Where(x => x.Key < currentVerticalGroup.Key))
                        {
                            var referenceItem = verticalGroup.FirstOrDefault(x => x.IsWidthReference);
                            int columnWidth = referenceItem != null ? referenceItem.InitialUnitSize.Width : 0;
                            column += Math.Abs(columnWidth);
                        }

                        // Example: left columns with reference widths 6 and -4 give 10. Adding
                        // this unit's width of -3 gives 13, and a factor of 3 then gives a shift
                        // of 26. A first-column unit with a positive width stays in place.
                        int unitWidth = currentVerticalGroup.Select(x => x).Any(x => x.IsWidthReference) ? repetitionUnit.UnitSize.Width : 0;

                        if (unitWidth < 0)
                        {
                            column += Math.Abs(unitWidth);
                        }

                        column *= replicationFactor - 1;
                        repetitionUnit.MoveBy(column, 0);
                    }
                }

                // Vertical shift follows the same rule with row groups, InitialUnitSize.Height and
                // IsHeightReference. It is applied after the horizontal shift, so both offsets
                // accumulate on each unit.
                foreach (var group in this.columnGroups)
                {
                    // Update row positions in proper order to go top to bottom
                    var orderedItems = group.OrderBy(unit => unit.SquareRange.Y);

                    foreach (var repetitionUnit in orderedItems)
                    {
                        var currentHorizontalGroup = this.rowGroups.First(x => x.Contains(repetitionUnit));

                        // Early rows in this column group will not change
                        int row = 0;

                        foreach (var horizontalGroup in this.rowGroups.Where(x => x.Key < currentHorizontalGroup.Key))
                        {
                            var referenceItem = horizontalGroup.FirstOrDefault(x => x.IsHeightReference);
                            int rowHeight = referenceItem != null ? referenceItem.InitialUnitSize.Height : 0;
                            row += Math.Abs(rowHeight);
                        }

                        // Only a negative height adds the unit's own extent. Rows above contribute
                        // their absolute reference heights.
                        int unitHeight = currentHorizontalGroup.Select(x => x).Any(x => x.IsHeightReference) ? repetitionUnit.UnitSize.Height : 0;

                        if (unitHeight < 0)
                        {
                            row += Math.Abs(unitHeight);
                        }

                        row *= replicationFactor - 1;
                        repetitionUnit.MoveBy(0, row);
                    }
                }
            }

            //
            // Copy all regions from source to destination
            //
            this.repetitionUnits.ForEach(repetitionUnit =>
            {
                // Prepared with the factor before any copy, since the marker positions read below
                // are used for each of the factor copies.
                repetitionUnit.PrepareReplication(replicationFactor);

                var sourcePosition = repetitionUnit.DoubletPairPosition;
                var screenRange = repetitionUnit.DoubletPairRange;

                // The doublet pair, square and vertical marker are each copied once per unit,
                // using that unit's position and range.
                CopyStateDataRangeTo(destinationState, sourcePosition, sourceState, screenRange, NeedleRangeMark.BlackN);

                sourcePosition = repetitionUnit.SquarePosition;
                screenRange = repetitionUnit.SquareRange;
                CopyStateDataRangeTo(destinationState, sourcePosition, sourceState, screenRange, NeedleRangeMark.WhiteN);

                // Horizontal state data
                for (int i = 0; i < replicationFactor; i++)
                {
                    // The horizontal marker alone is copied factor times. Position offsets 0 up to
                    // factor - 1 are applied, for example 0, 1 and 2 for a factor of 3.
                    sourcePosition = repetitionUnit.MarkerPosition.Offset(i);
                    screenRange = repetitionUnit.HorizontalMarkerRange;
                    CopyStateDataRangeTo(destinationState, sourcePosition, sourceState, screenRange, NeedleRangeMark.BlackBCN);
                }

                // Vertical state data
                sourcePosition = repetitionUnit.MarkerPosition;
                // The vertical marker uses the unshifted MarkerPosition, which is the same
                // position as the first horizontal copy.
                screenRange = repetitionUnit.VerticalMarkerRange;
                CopyStateDataRangeTo(destinationState, sourcePosition, sourceState, screenRange, NeedleRangeMark.WhiteBCN);
            });
        }

        /// <summary>
        /// Absolute intra height of a unit, measured against the calculator's source state.
        /// </summary>
        private int GetIntraRepetitionUnitHeight(RepetitionUnit unit)
        {
            var intraRepetitionUnit = unit.GetIntraRepetitionUnit(SourceStateData);
            return Math.Abs(intraRepetitionUnit.Height);
        }

        #region CalculatorSplit

        /// <summary>
        /// Computes reference flags and offset sums for the units that share one doublet pair
        /// range. It works only through the calculator's row and column groups that contain that
        /// range.
        /// </summary>
        private sealed class CalculatorSplit
        {
            /// <summary>
            /// The owning calculator. Its groups and source state are read, and the units it owns
            /// are flagged.
            /// </summary>
            private readonly RepetitionCalculator calculator;

            private readonly CartesianRectangle startRange;

            /// <summary>
            /// Explicit backing field of SumOffsetDesignY.
            /// </summary>
            private int sumOffsetDesignY;

            /// <summary>
            /// Offsets are computed in the constructor, so the flags are already set on the shared
            /// units once construction returns.
            /// </summary>
            public CalculatorSplit(RepetitionCalculator calculator, CartesianRectangle startRange)
            {
                this.calculator = calculator;
                this.startRange = startRange;
                CalculateOffsets();
            }

            /// <summary>
            /// For each axis, the extremes are clamped so that the minimum is at most 0 and the
            /// maximum at least 0. The sum is their absolute spread, and the unit at an extreme
            /// becomes that axis's reference within each group.
            /// </summary>
            private void CalculateOffsets()
            {
                //horizontal markers
                int[] widths = ColumnGroups.SelectMany(group => group.Select(unit => unit.UnitSize.Width)).ToArray();
                // Example: widths -3 and 5 give a spread of 3 + 5 = 8. Widths 4 and 6 clamp the
                // minimum to 0 and give 6.
                int minWidth = Math.Min(widths.Min(), 0);
                int maxWidth = Math.Max(widths.Max(), 0);
                SumOffsetX = Math.Abs(minWidth) + Math.Abs(maxWidth);

                // Flags are cleared and set only among this split's units in each group. Units of
                // other splits keep their flags.
                foreach (var group in ColumnGroups)
                {
                    var units = group.Where(unit => unit.DoubletPairRange == StartRange).ToArray();

                    // When every width is positive, the clamped minimum of 0 matches only a unit
                    // of width 0.
                    var minItem = units.FirstOrDefault(unit => unit.UnitSize.Width == minWidth);
                    var maxItem = units.FirstOrDefault(unit => unit.UnitSize.Width == maxWidth);

                    if (minItem != null)
                    {
                        units.ForEach((r) => r.IsWidthReference = false);
                        minItem.IsWidthReference = true;
                    }

                    // The maximum is applied second, after clearing again, so it takes the
                    // reference when both a minimum and a maximum unit exist.
                    if (maxItem != null)
                    {
                        units.ForEach((r) => r.IsWidthReference = false);
                        maxItem.IsWidthReference = true;
                    }
                }

                //rows
                int[] heights = RowGroups.SelectMany(group => group.Select(unit => unit.UnitSize.Height)).ToArray();
                // Heights follow the same min, max and clearing rule as widths, over the row
                // groups, and set IsHeightReference.
                int minHeight = Math.Min(heights.Min(), 0);
                int maxHeight = Math.Max(heights.Max(), 0);
                SumOffsetDesignY = Math.Abs(minHeight) + Math.Abs(maxHeight);

                foreach (var group in RowGroups)
                {
                    var units = group.Where(unit => unit.DoubletPairRange == StartRange).ToArray();

                    var minItem = units.FirstOrDefault(unit => unit.UnitSize.Height == minHeight);
                    var maxItem = units.FirstOrDefault(unit => unit.UnitSize.Height == maxHeight);

                    if (minItem != null)
                    {
                        units.ForEach((r) => r.IsHeightReference = false);
                        minItem.IsHeightReference = true;
                    }

                    if (maxItem != null)
                    {
                        units.ForEach((r) => r.IsHeightReference = false);
                        maxItem.IsHeightReference = true;
                    }
                }

                //vertical marker
                int[] intraHeights = RowGroups.SelectMany(group => group.Select(unit => unit.GetIntraRepetitionUnit(this.calculator.SourceStateData).Height)).ToArray();
                // Intra heights are signed here, while GetIntraRepetitionUnitHeight uses absolute
                // values for the sums.
                int minIntraHeight = Math.Min(intraHeights.Min(), 0);
                int maxIntraHeight = Math.Max(intraHeights.Max(), 0);
                SumOffsetY = Math.Abs(minIntraHeight) + Math.Abs(maxIntraHeight);

                foreach (var group in RowGroups)
                {
                    var units = group.Where(unit => unit.DoubletPairRange == StartRange).ToArray();

                    var minItem = units.FirstOrDefault(unit => unit.GetIntraRepetitionUnit(this.calculator.SourceStateData).Height == minIntraHeight);
                    var maxItem = units.FirstOrDefault(unit => unit.GetIntraRepetitionUnit(this.calculator.SourceStateData).Height == maxIntraHeight);

                    // Intra flags are set without clearing first, so both the minimum and the
                    // maximum unit of a group can be intra-height references.
                    if (minItem != null)
                    {
                        minItem.IsIntraHeightReference = true;
                    }

                    if (maxItem != null)
                    {
                        maxItem.IsIntraHeightReference = true;
                    }
                }
            }

            /// <summary>
            /// Builds a text dump of the split: its start range and the three sums, then every unit
            /// of each row group, then every unit of each column group.
            /// </summary>
            public string GetDescription()
            {
                var logString = new StringBuilder();

                logString.AppendFormat("Split Starting at {0}\n", StartRange);
                logString.AppendFormat("X offset: {0}  Design Offset: {1}  Y Offset: {2}\n", SumOffsetX, SumOffsetDesignY, SumOffsetY);
                logString.AppendLine();

                // A unit appears in both listings, once under its row and once under its column.
                foreach (var row in RowGroups)
                {
                    logString.Append(string.Format("Row: {0}\n", row.Key));

                    foreach (var unit in row)
                    {
                        logString.AppendFormat(
                            "RepetitionUnit: Position:({0}) Doubled Reference Marker({1}) Square Size({2}) White Square Layout({3}) Column Layout({4}) Row Layout({5})",
                            unit.Index,
                            unit.SquareRange,
                            unit.UnitSize,
                            unit.IsWidthReference,
                            unit.IsHeightReference,
                            unit.IsIntraHeightReference);
                        logString.AppendLine();
                    }
                }

                foreach (var column in ColumnGroups)
                {
                    logString.Append(string.Format("Column: {0}\n", column.Key));

                    foreach (var unit in column)
                    {
                        logString.AppendFormat(
                            "RepetitionUnit: Position:({0}) Doubled Reference Marker({1}) Square Size({2}) White Square Layout({3}) Column Layout({4}) Row Layout({5})",
                            unit.Index,
                            unit.SquareRange,
                            unit.UnitSize,
                            unit.IsWidthReference,
                            unit.IsHeightReference,
                            unit.IsIntraHeightReference);
                        logString.AppendLine();
                    }
                }

                return logString.ToString();
            }

            /// <summary>
            /// The doublet pair range shared by the units this split flags.
            /// </summary>
            public CartesianRectangle StartRange
            {
                get { return this.startRange; }
            }

            /// <summary>
            /// Spread of the unit heights, set in CalculateOffsets.
            /// </summary>
            public int SumOffsetDesignY
            {
                get { return this.sumOffsetDesignY; }
                private set { this.sumOffsetDesignY = value; }
            }

            /// <summary>
            /// Spread of the unit widths, set in CalculateOffsets.
            /// </summary>
            public int SumOffsetX { get; private set; }

            /// <summary>
            /// Spread of the intra heights, set in CalculateOffsets.
            /// </summary>
            public int SumOffsetY { get; private set; }

            /// <summary>
            /// Re-evaluated lazily on every access against the calculator's current columnGroups.
            /// It yields each group holding at least one unit with this split's start range.
            /// </summary>
            public IEnumerable<IGrouping<int, RepetitionUnit>> ColumnGroups
            {
                get { return this.calculator.columnGroups.Where((group) => group.Select((unit) => unit.DoubletPairRange).Contains(StartRange)); }
            }

            /// <summary>
            /// The row counterpart of ColumnGroups, likewise filtered on each access.
            /// </summary>
            public IEnumerable<IGrouping<int, RepetitionUnit>> RowGroups
            {
                get { return this.calculator.rowGroups.Where((group) => group.Select((unit) => unit.DoubletPairRange).Contains(StartRange)); }
            }
        }

        #endregion CalculatorSplit
    }
}
