/*
 * Builds an enlarged knitting element or pattern element by repeating a marked rectangle of the
 * source a chosen number of times on each axis. The constructor runs Init, which takes that
 * rectangle from the deselected-needle mark, or else from the selected-needle mark, and sets
 * IsValid; the create methods and GetRepetitionFromExpansion depend on the sizes Init stores. Each
 * create method clamps the factors to at least 2 and sizes the target as the source plus the extra
 * aperture repeats. It then passes both states to CreateRepetition while change notification is
 * suspended. CreateRepetition copies the row design flags first and then nine regions: four
 * corners once, four edges stretched along one axis, and the centre repeated along both.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Drawing;
using System.Linq;

namespace Lanvemex.Components.Business
{
    internal sealed class MirrorRepetitionCalculator : RepetitionCalculatorBase
    {
        /// <summary>
        /// The marked rectangle in source needle and row coordinates, set by Init. Both create
        /// methods use it as the block to repeat, so it must be set before they run.
        /// </summary>
        private CartesianRectangle repetitionAperture;

        /// <summary>
        /// Only set when source knitting data exists. Its Y is a position among design rows only,
        /// not a raw row index. Its height is the number of design rows inside the aperture's row
        /// range.
        /// </summary>
        private CartesianRectangle stitchRepetitionArea;

        /// <summary>
        /// The fewest repetitions per axis: the marked area and one repeat of it.
        /// </summary>
        private const int RepetitionCount = 2;

        /// <summary>
        /// The fewest repetitions per axis that the create methods make.
        /// </summary>
        public Dimension<int> MinimumRepetition { get; private set; }

        /// <summary>
        /// The size of the repetition area as marked.
        /// </summary>
        private Dimension<int> OriginalRepetitionSize { get; set; }

        /// <summary>
        /// Without contained stitches the repetition is the marked area.
        /// </summary>
        private Dimension<int> DefaultRepetitionSize => OriginalRepetitionSize;

        /// <summary>
        /// The size of one repetition, as Init found it.
        /// </summary>
        private Dimension<int> RepetitionSize { get; set; }

        /// <summary>
        /// Builds a square dimension, so both axes share the same minimum.
        /// </summary>
        private static Dimension<int> GetMinimumRepetition(int repetitionCount) =>
            new Dimension<int>(repetitionCount, repetitionCount);

        public MirrorRepetitionCalculator(Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData knittingData, IPatternElementData patternData, bool createKnittingAndPatternTogether)
            : base(knittingData, patternData, createKnittingAndPatternTogether)
        {
            // Set before Init runs, so MinimumRepetition is available even when Init fails.
            MinimumRepetition = GetMinimumRepetition(RepetitionCount);
            // IsValid is false when no marked area is found. In that case repetitionAperture and
            // RepetitionSize stay unset, so callers must check IsValid before using the other
            // members.
            IsValid = Init(SourceStateData);
        }

        public override Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData CreateKnittingElement(Dimension<int> repetitionFactor)
        {
            // Both axes are clamped to at least 2. A factor of 1 gives exactly the original size
            // in the size formula below, so the element always gets at least one repeat added.
            if (repetitionFactor.Height < 2)
            {
                repetitionFactor.Height = 2;
            }

            if (repetitionFactor.Width < 2)
            {
                repetitionFactor.Width = 2;
            }

            // The source state supplies the sizes, the region and the content. The target state is
            // cleared and rebuilt from it.
            IKnittingElementStateData originalState = SourceRegionizedKnittingElementData.StateData;
            IKnittingElementStateData knittingState = base.TargetKnittingElement.StateData;
            // The previous suspension value is kept and restored at the end rather than set to
            // false, so an outer suspension stays in force after this call.
            bool wasLocked = ChangeNotification.IsSuspended;
            ChangeNotification.IsSuspended = true;
            // All existing rows of the target are removed before Create resizes it, so nothing
            // from an earlier build is left over.
            knittingState.RemoveRows(knittingState.Rows.ToArray());
            // Each repeat beyond the first adds one aperture width. For example, 100 needles with
            // an aperture 20 wide and a factor of 4 gives 100 + 3 * 20 = 160.
            int totalWidth = originalState.NrOfNeedles + (repetitionFactor.Width - 1) * repetitionAperture.Width;
            // Rows grow the same way. For example, 60 rows with an aperture 10 high and a factor
            // of 3 gives 60 + 2 * 10 = 80.
            int totalHeight = originalState.NrOfRows + (repetitionFactor.Height - 1) * repetitionAperture.Height;
            // The technology comes from the first region's Id only. First() throws if the source
            // has no regions.
            Data.PatternData.KnittingTechnology technology = Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementRegions.GetKnittingTechnologyInfo(originalState.Regions.First().Id);
            Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes type = SourceRegionizedKnittingElementData.KnittingElementType;
            // Create must run before CreateRepetition, because CreateRepetition looks up target
            // rows by index, and those rows must exist up to totalHeight.
            base.TargetKnittingElement.Create(totalWidth, totalHeight, type, technology);
            CreateRepetition(base.TargetKnittingElement.StateData, originalState, repetitionFactor, repetitionAperture);
            ChangeNotification.IsSuspended = wasLocked;
            return base.TargetKnittingElement;
        }

        /// <summary>
        /// Works like CreateKnittingElement, but builds a new pattern element from the injection
        /// factory instead of reusing a target. Suspension starts only after the element has been
        /// sized.
        /// </summary>
        public override IPatternElementData CreatePatternElement(Dimension<int> repetitionFactor)
        {
            if (repetitionFactor.Height < 2)
            {
                repetitionFactor.Height = 2;
            }

            if (repetitionFactor.Width < 2)
            {
                repetitionFactor.Width = 2;
            }

            IStateDataBase stateData = base.SourcePatternElementData.StateData;
            IPatternElementData patternElement = DependencyInjectionFactory.GetInstance<IPatternElementData>();
            // Uses the same formulas as the knitting path. For example, 100 needles with an
            // aperture 20 wide and a factor of 2 gives 120.
            int totalWidth = stateData.NrOfNeedles + (repetitionFactor.Width - 1) * repetitionAperture.Width;
            int totalHeight = stateData.NrOfRows + (repetitionFactor.Height - 1) * repetitionAperture.Height;
            patternElement.CreatePatternElement(totalWidth, totalHeight);
            bool wasLocked = ChangeNotification.IsSuspended;
            ChangeNotification.IsSuspended = true;
            CreateRepetition(patternElement.StateData, stateData, repetitionFactor, repetitionAperture);
            ChangeNotification.IsSuspended = wasLocked;
            return patternElement;
        }

        /// <summary>
        /// Turns a requested drawing size into repeat counts. It subtracts the part of the drawing
        /// that does not repeat, then divides by one repetition.
        /// </summary>
        public override Dimension<int> GetRepetitionFromExpansion(Dimension<int> expansion)
        {
            Size totalSize = RepetitionElementDrawingSize;
            // For example, a drawing 100 wide with a repetition 20 wide leaves 80 that does not
            // repeat. An expansion of 150 then gives 70 repeatable.
            int repeatableWidth = expansion.Width - (totalSize.Width - RepetitionSize.Width);
            totalSize = RepetitionElementDrawingSize;
            int repeatableHeight = expansion.Height - (totalSize.Height - RepetitionSize.Height);
            // Integer division truncates, so 70 / 20 gives 3. A result below 2, including a
            // negative one from a small expansion, is raised to 2 below.
            int width = repeatableWidth / RepetitionSize.Width;
            int height = repeatableHeight / RepetitionSize.Height;
            width = Math.Max(2, width);
            height = Math.Max(2, height);
            return new Dimension<int>(width, height);
        }

        protected override sealed bool Init(IStateDataBase stateData)
        {
            // The deselected-needle mark is tried first. The selected-needle mark is used only
            // when the first yields an empty rectangle.
            repetitionAperture = stateData.GetNeedleRangeMarkedRect(NeedleRangeMark.DeselectedNeedle);
            if (repetitionAperture == CartesianRectangle.Empty)
            {
                repetitionAperture = stateData.GetNeedleRangeMarkedRect(NeedleRangeMark.SelectedNeedle);
            }

            if (repetitionAperture == CartesianRectangle.Empty)
            {
                // The message names both marks, because neither produced a rectangle.
                base.Messages.Add(new MissingRepetitionAreaMessage(NeedleRangeMark.DeselectedAndSelectedNeedle));
                return false;
            }

            OriginalRepetitionSize = repetitionAperture.Size;
            if (base.SourceKnittingElementData != null)
            {
                // Keeps the design rows whose RowIndex lies inside the aperture's half-open row
                // range.
                IRowData[] rowsToRepeat = stateData.Rows.Where(getStitchesRowToRepeat).Where((IRowData sr) => sr.IsDesignRow).ToArray();
                // The position is taken among design rows only. For example, if rows 0 to 9 are
                // all design rows except row 3, and the aperture starts at row 4, then row 4 sits
                // at position 3. The stitch area then starts at 3.
                int startRow = Array.IndexOf(stateData.Rows.Where((IRowData sr) => sr.IsDesignRow).ToArray(), rowsToRepeat.FirstOrDefault());
                stitchRepetitionArea = new CartesianRectangle(repetitionAperture.X, startRow, repetitionAperture.Width, rowsToRepeat.Length);
            }

            // With knitting data, one repetition counts only design rows, so its height can be
            // smaller than the marked area's. Otherwise the marked size is used.
            RepetitionSize = base.SourceKnittingElementData != null ? stitchRepetitionArea.Size : DefaultRepetitionSize;
            return true;
        }

        /// <summary>
        /// Writes into referenceData, the target, from repeatKnittingData, the source. The target
        /// must already hold NrOfNeedles + (W-1)*area width needles and the matching rows, as the
        /// create methods size it.
        /// </summary>
        private static void CreateRepetition(IStateDataBase referenceData, IStateDataBase repeatKnittingData, Dimension<int> repetitions, CartesianRectangle repetitionArea)
        {
            // Rows before the area keep their index in the target, so their design flag is copied
            // straight across.
            foreach (IRowData item in repeatKnittingData.Rows.Where((IRowData sr) => sr.RowIndex < repetitionArea.Y))
            {
                IRowData targetRow = referenceData.GetRowByIndex(item.RowIndex);
                IControlDataRowNumberVisualRw rowNumberVisual = targetRow.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();
                rowNumberVisual.IsDesignRow = item.IsDesignRow;
                targetRow.Set(ControlDataKind.RowNumberVisual, rowNumberVisual);
            }

            // Collects the design flags of the source rows inside the area. These flags are then
            // written once for each vertical repeat.
            bool[] array = (from sr in repeatKnittingData.Rows.Where((IRowData sr) => sr.RowIndex >= repetitionArea.Y && sr.RowIndex < repetitionArea.Y + repetitionArea.Height)
                            select sr.IsDesignRow).ToArray();
            for (int i = 0; i < repetitions.Height; i++)
            {
                for (int j = 0; j < array.Length; j++)
                {
                    // Repeats are laid out back to back. With Y=10 and 5 rows, repeat 2, row 0
                    // lands at 10 + 2*5 = 20.
                    int rowIndex = repetitionArea.Y + i * array.Length + j;
                    IRowData targetRow = referenceData.GetRowByIndex(rowIndex);
                    IControlDataRowNumberVisualRw rowNumberVisual = targetRow.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();
                    rowNumberVisual.IsDesignRow = array[j];
                    targetRow.Set(ControlDataKind.RowNumberVisual, rowNumberVisual);
                }
            }

            foreach (IRowData item2 in repeatKnittingData.Rows.Where((IRowData sr) => sr.RowIndex >= repetitionArea.Y + repetitionArea.Height))
            {
                // Rows after the area move down by the added repeats. With Y=10, height 5 and 3
                // repeats, source row 20 goes to 20 + 5*2 = 30.
                IRowData targetRow = referenceData.GetRowByIndex(item2.RowIndex + repetitionArea.Height * (repetitions.Height - 1));
                IControlDataRowNumberVisualRw rowNumberVisual = targetRow.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();
                rowNumberVisual.IsDesignRow = item2.IsDesignRow;
                targetRow.Set(ControlDataKind.RowNumberVisual, rowNumberVisual);
            }

            // Top-left corner: the needles left of the area and the rows above it, copied once to
            // the same place.
            Position<int> source3 = new Position<int>(0, 0);
            CartesianRectangle locationAndSize3 = default(CartesianRectangle);
            locationAndSize3.X = 0;
            locationAndSize3.Y = 0;
            locationAndSize3.Width = repetitionArea.X;
            locationAndSize3.Height = repetitionArea.Y;
            CopyStateDataRangeTo(referenceData, source3, repeatKnittingData, locationAndSize3, default(Dimension<int>), NeedleRangeMark.DeselectedNeedle);
            // Top-right corner: the needles right of the area. They are shifted right by the added
            // repeats. For example, with X=30, width 20 and 4 repeats, source needles 50 to 99
            // land at 110 to 159, which fills a target 160 wide.
            Position<int> source4 = default(Position<int>);
            source4.X = repetitionArea.X + repetitions.Width * repetitionArea.Width;
            source4.Y = 0;
            CartesianRectangle locationAndSize4 = default(CartesianRectangle);
            locationAndSize4.X = repetitionArea.X + repetitionArea.Width;
            locationAndSize4.Width = repeatKnittingData.NrOfNeedles - (repetitionArea.X + repetitionArea.Width);
            locationAndSize4.Y = 0;
            locationAndSize4.Height = repetitionArea.Y;
            CopyStateDataRangeTo(referenceData, source4, repeatKnittingData, locationAndSize4, default(Dimension<int>), NeedleRangeMark.SelectedNeedle);
            // Bottom-left corner: the rows below the area, shifted down by the added vertical
            // repeats.
            Position<int> source5 = default(Position<int>);
            source5.X = 0;
            source5.Y = repetitionArea.Y + repetitions.Height * repetitionArea.Height;
            CartesianRectangle locationAndSize5 = default(CartesianRectangle);
            locationAndSize5.X = 0;
            locationAndSize5.Width = repetitionArea.X;
            locationAndSize5.Y = repetitionArea.Y + repetitionArea.Height;
            locationAndSize5.Height = repeatKnittingData.NrOfRows - (repetitionArea.Y + repetitionArea.Height);
            CopyStateDataRangeTo(referenceData, source5, repeatKnittingData, locationAndSize5, default(Dimension<int>), NeedleRangeMark.DeselectedNeedle);
            // Bottom-right corner: shifted both right and down, like the two corners before it.
            Position<int> source6 = default(Position<int>);
            source6.X = repetitionArea.X + repetitions.Width * repetitionArea.Width;
            source6.Y = repetitionArea.Y + repetitions.Height * repetitionArea.Height;
            CartesianRectangle locationAndSize6 = default(CartesianRectangle);
            locationAndSize6.X = repetitionArea.X + repetitionArea.Width;
            locationAndSize6.Width = repeatKnittingData.NrOfNeedles - (repetitionArea.X + repetitionArea.Width);
            locationAndSize6.Y = repetitionArea.Y + repetitionArea.Height;
            locationAndSize6.Height = repeatKnittingData.NrOfRows - (repetitionArea.Y + repetitionArea.Height);
            CopyStateDataRangeTo(referenceData, source6, repeatKnittingData, locationAndSize6, default(Dimension<int>), NeedleRangeMark.SelectedNeedle);
            // Top edge: the area's needle columns above it, repeated Width times side by side but
            // only once vertically.
            Position<int> source7 = default(Position<int>);
            source7.X = repetitionArea.X;
            source7.Y = 0;
            CartesianRectangle sourceRangeRect5 = default(CartesianRectangle);
            sourceRangeRect5.X = repetitionArea.X;
            sourceRangeRect5.Width = repetitionArea.Width;
            sourceRangeRect5.Y = 0;
            sourceRangeRect5.Height = repetitionArea.Y;
            CopyStateDataRangeTo(referenceData, source7, repeatKnittingData, sourceRangeRect5, new Dimension<int>(repetitions.Width, 1), NeedleRangeMark.DeselectedNeedle);
            // Bottom edge: the same columns below the area, repeated horizontally and placed after
            // the vertical repeats.
            Position<int> source8 = default(Position<int>);
            source8.X = repetitionArea.X;
            source8.Y = repetitionArea.Y + repetitions.Height * repetitionArea.Height;
            CartesianRectangle sourceRangeRect6 = default(CartesianRectangle);
            sourceRangeRect6.X = repetitionArea.X;
            sourceRangeRect6.Width = repetitionArea.Width;
            sourceRangeRect6.Y = repetitionArea.Y + repetitionArea.Height;
            sourceRangeRect6.Height = repeatKnittingData.NrOfRows - (repetitionArea.Y + repetitionArea.Height);
            CopyStateDataRangeTo(referenceData, source8, repeatKnittingData, sourceRangeRect6, new Dimension<int>(repetitions.Width, 1), NeedleRangeMark.DeselectedNeedle);
            // Left edge: the area's rows left of it, repeated Height times downward and only once
            // horizontally.
            Position<int> source9 = default(Position<int>);
            source9.X = 0;
            source9.Y = repetitionArea.Y;
            CartesianRectangle sourceRangeRect7 = default(CartesianRectangle);
            sourceRangeRect7.X = 0;
            sourceRangeRect7.Width = repetitionArea.X;
            sourceRangeRect7.Y = repetitionArea.Y;
            sourceRangeRect7.Height = repetitionArea.Height;
            CopyStateDataRangeTo(referenceData, source9, repeatKnittingData, sourceRangeRect7, new Dimension<int>(1, repetitions.Height), NeedleRangeMark.SelectedNeedle);
            // Right edge: the area's rows right of it, repeated downward and shifted right past
            // the horizontal repeats.
            Position<int> source10 = default(Position<int>);
            source10.X = repetitionArea.X + repetitions.Width * repetitionArea.Width;
            source10.Y = repetitionArea.Y;
            CartesianRectangle sourceRangeRect8 = default(CartesianRectangle);
            sourceRangeRect8.X = repetitionArea.X + repetitionArea.Width;
            sourceRangeRect8.Width = repeatKnittingData.NrOfNeedles - (repetitionArea.X + repetitionArea.Width);
            sourceRangeRect8.Y = repetitionArea.Y;
            sourceRangeRect8.Height = repetitionArea.Height;
            CopyStateDataRangeTo(referenceData, source10, repeatKnittingData, sourceRangeRect8, new Dimension<int>(1, repetitions.Height), NeedleRangeMark.SelectedNeedle);
            // Centre: the marked area itself, repeated along both axes in place. This is the only
            // copy that passes the combined mark.
            Position<int> source = repetitionArea.Location;
            CartesianRectangle sourceRangeRect = repetitionArea;
            CopyStateDataRangeTo(referenceData, source, repeatKnittingData, sourceRangeRect, repetitions, NeedleRangeMark.SelectedAndDeselectedNeedle);
        }

        /// <summary>
        /// Filter for Init. It is true for RowIndex in [Y, Y + Height), so the last row of the
        /// aperture counts and the row just below it does not.
        /// </summary>
        private bool getStitchesRowToRepeat(IRowData rowData)
        {
            if (rowData.RowIndex >= repetitionAperture.Y)
            {
                return rowData.RowIndex < repetitionAperture.Y + repetitionAperture.Height;
            }

            return false;
        }
    }
}
