/*
 * Builds a new knitting element or pattern element in which a marked source block is repeated
 * several times, each copy shifted by the offset from the source block (mark A) to an equally
 * sized, adjoining target block (mark B). After the base setup, the constructor runs Init, which
 * checks both marks, derives the step and creates the RepetitionHelper; on failure IsValid is
 * false and Messages says why. The two Create methods size the result from the copy count and
 * step, then CopyRepetitions blanks it and writes the copies at the helper's positions.
 */
namespace Lanvemex.Components.Business;

using System;
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

internal sealed class IncreasingRepetitionCalculator : RepetitionCalculatorBase
{
    private CartesianRectangle sourceNeedleRange;

    private CartesianRectangle targetNeedleRange;

    /// <summary>
    /// Stays null when Init rejects the marks; CopyRepetitions then returns without copying
    /// anything.
    /// </summary>
    private RepetitionHelper? repetitionHelper;

    /// <summary>
    /// The base constructor runs first and resolves the source state, so Init can read
    /// SourceStateData here; callers should check IsValid before creating elements.
    /// </summary>
    public IncreasingRepetitionCalculator(
        IKnittingElementData keData,
        IPatternElementData peData,
        bool isDesign)
        : base(keData, peData, isDesign) =>
        this.IsValid = this.Init(this.SourceStateData);

    public override IKnittingElementData CreateKnittingElement(
        Dimension<int> repetitionFactor)
    {
        var sourceState = this.SourceRegionizedKnittingElementData.StateData;

        var targetState = this.TargetKnittingElement.StateData;

        // The earlier suspension state is restored rather than set to false, so an enclosing
        // suspension is kept.
        var wasSuspended = ChangeNotification.IsSuspended;
        ChangeNotification.IsSuspended = true;

        targetState.RemoveRows(targetState.Rows.ToArray());

        // The larger factor is the number of copies, at least 1, so factor (0, 0) still yields the
        // plain source block.
        var calcRowCount =
            Math.Max(repetitionFactor.Width, repetitionFactor.Height);
        calcRowCount = Math.Max(1, calcRowCount);

        var baseWidth =
            sourceState.NrOfNeedles;

        // Each extra copy adds the absolute step once, e.g. 10 needles, step width -3 and 4 copies
        // give 10 + 3 * 3 = 19 needles.
        var targetWidth =
            baseWidth +
            ((calcRowCount - 1) * Math.Abs(this.InternalIncreasingStepSize.Width));

        var baseHeight =
            sourceState.NrOfRows;

        var targetHeight =
            baseHeight +
            ((calcRowCount - 1) * Math.Abs(this.InternalIncreasingStepSize.Height));

        // Requires at least one region, since First throws on an empty sequence.
        var knittingTechnology =
            KnittingElementRegions.GetKnittingTechnologyInfo(this.SourceKnittingElementHost.KnittingElement.StateData.Regions.First().Id);

        var knittingElementType =
            this.SourceRegionizedKnittingElementData.KnittingElementType;

        this.TargetKnittingElement.Create(
            targetWidth,
            targetHeight,
            knittingElementType,
            knittingTechnology);

        var keTargetState = this.TargetKnittingElement.StateData;

        this.CopyRepetitions(
            keTargetState,
            sourceState,
            calcRowCount);

        ChangeNotification.IsSuspended = wasSuspended;

        return this.TargetKnittingElement;
    }

    /// <summary>
    /// Sized exactly like CreateKnittingElement, but fills a fresh pattern element from the
    /// dependency injection factory, so no old rows need removing.
    /// </summary>
    public override IPatternElementData CreatePatternElement(
        Dimension<int> repetitionFactor)
    {
        var sourceState = this.SourcePatternElementData.StateData;

        var targetPatternElement = DependencyInjectionFactory.GetInstance<IPatternElementData>();

        var wasSuspended = ChangeNotification.IsSuspended;
        ChangeNotification.IsSuspended = true;

        var calcRowCount =
            Math.Max(repetitionFactor.Width, repetitionFactor.Height);
        calcRowCount = Math.Max(1, calcRowCount);

        var baseWidth =
            sourceState.NrOfNeedles;

        var targetWidth =
            baseWidth +
            ((calcRowCount - 1) * Math.Abs(this.InternalIncreasingStepSize.Width));

        var baseHeight =
            sourceState.NrOfRows;

        var targetHeight =
            baseHeight +
            ((calcRowCount - 1) * Math.Abs(this.InternalIncreasingStepSize.Height));

        targetPatternElement.CreatePatternElement(
            targetWidth,
            targetHeight);

        var peTargetState = targetPatternElement.StateData;

        this.CopyRepetitions(peTargetState, sourceState, calcRowCount);

        ChangeNotification.IsSuspended = wasSuspended;

        return targetPatternElement;
    }

    /// <summary>
    /// Divides the expansion, less one, by the public step with integer division; a zero-step axis
    /// gives 1. For example expansion (7, 4) with step (3, 0) gives ((7 - 1) / 3, 1) = (2, 1).
    /// </summary>
    public override Dimension<int> GetRepetitionFromExpansion(
        Dimension<int> expansion)
    {
        var repetitionWidth =
            this.IncreasingStepSize.Width is 0
                ? 1
                : (expansion.Width - 1) / this.IncreasingStepSize.Width;

        var repetitionHeight =
            this.IncreasingStepSize.Height is 0
                ? 1
                : (expansion.Height - 1) / this.IncreasingStepSize.Height;

        if (expansion.Width is 0 &&
            expansion.Height is 0)
        {
            repetitionWidth = 0;
            repetitionHeight = 0;
        }

        // A step with the opposite sign to the expansion gives a negative quotient, e.g. (10 - 1)
        // / -3 = -3, which is clamped to 0.
        repetitionWidth = Math.Max(0, repetitionWidth);
        repetitionHeight = Math.Max(0, repetitionHeight);

        return new Dimension<int>(repetitionWidth, repetitionHeight);
    }

    protected override sealed bool Init(
        IStateDataBase stateData)
    {
        this.sourceNeedleRange =
            stateData.GetNeedleRangeMarkedRect(NeedleRangeMark.A);

        if (this.sourceNeedleRange == CartesianRectangle.Empty)
        {
            this.Messages
                .Add(new RowSelectionIsEmptyEvidenceMessage());

            return false;
        }

        this.targetNeedleRange =
            stateData.GetNeedleRangeMarkedRect(NeedleRangeMark.B);

        if (this.targetNeedleRange == CartesianRectangle.Empty)
        {
            this.Messages
               .Add(new TargetSelectionIsEmptyEvidenceMessage());

            return false;
        }

        if (this.sourceNeedleRange.Size != this.targetNeedleRange.Size)
        {
            this.Messages
               .Add(new TargetNotDivisibleBySourceEvidenceMessage(
                    this.sourceNeedleRange.Width,
                    this.sourceNeedleRange.Height,
                    this.targetNeedleRange.Width,
                    this.targetNeedleRange.Height));

            return false;
        }

        // Inflating the target by one cell on each side lets blocks that only touch pass the
        // intersection test; a target farther from the source is rejected.
        var v = this.targetNeedleRange;
        v.Inflate(1, 1);
        if (!v.IntersectsWith(this.sourceNeedleRange))
        {
            this.Messages
               .Add(new StartRowIsNotEqualEvidenceMessage());

            return false;
        }

        // The step is the target's offset from the source, e.g. source Left 4 and target Left 10
        // give width 6; it may be negative on either axis.
        var width =
            this.targetNeedleRange.Left -
            this.sourceNeedleRange.Left;

        var height =
            this.targetNeedleRange.Top - this.sourceNeedleRange.Top;

        this.InternalIncreasingStepSize =
            new Dimension<int>(width, height);

        // For knitting elements the public step height becomes the difference of the visual row
        // numbers at both blocks' Bottom rows, which can differ from the row-index offset kept in
        // InternalIncreasingStepSize.
        if (this.SourceKnittingElementData is not null)
        {
            var sourceFirstRowNumber = stateData.GetRowByIndex(this.sourceNeedleRange.Bottom).GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).Number;
            height = stateData.GetRowByIndex(this.targetNeedleRange.Bottom).GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).Number - sourceFirstRowNumber;
        }

        this.IncreasingStepSize = new Dimension<int>(width, height);

        this.repetitionHelper = new RepetitionHelper(this.sourceNeedleRange, this.targetNeedleRange);

        return true;
    }

    private void CopyRepetitions(
        IStateDataBase targetState,
        IStateDataBase sourceState,
        int calcRowCount)
    {
        if (this.repetitionHelper is null)
        {
            return;
        }

        // Everything starts transparent with no needle actions, so only cells made opaque by the
        // copies below become visible.
        SetAllPositionsTransparent(targetState);

        this.repetitionHelper.Update();

        // With a negative step the copies run toward the left or bottom, so the destination area
        // is moved by the extent of all extra copies, e.g. step width -3 and 4 copies give 9.
        if (calcRowCount > 1)
        {
            var insertLeftDistance = 0;
            var insertBottomDistance = 0;

            if (this.repetitionHelper.StepSize.Width < 0)
            {
                insertLeftDistance = Math.Abs(this.repetitionHelper.StepSize.Width) * (calcRowCount - 1);
            }

            if (this.repetitionHelper.StepSize.Height < 0)
            {
                insertBottomDistance = Math.Abs(this.repetitionHelper.StepSize.Height) * (calcRowCount - 1);
            }

            this.repetitionHelper.MoveDestinationArea(insertLeftDistance, insertBottomDistance);
        }

        this.repetitionHelper.Calculate(calcRowCount);

        //zuerst wird immer das gesamte Intervall kopiert
        Position<int> targetPosition = calcRowCount is 0 ? Position<int>.Empty : this.repetitionHelper.TargetPosition;

        // The first copy takes the whole source block, with rows starting at Bottom, and makes
        // opaque only columns marked A.
        CartesianRectangle sourceNeedleRange = new CartesianRectangle(this.sourceNeedleRange.Left, this.sourceNeedleRange.Bottom, this.sourceNeedleRange.Width, this.sourceNeedleRange.Height);
        CopyStateDataRangeTo(targetState, targetPosition, sourceState, sourceNeedleRange, NeedleRangeMark.A);

        //dann der Rest
        for (int v = 1; v < calcRowCount; v++)
        {
            targetPosition = this.repetitionHelper.Positions[v];

            // Later copies read the target block and make opaque only columns marked B, although
            // needle data for the full block width is still written.
            CartesianRectangle targetNeedleRange = new CartesianRectangle(this.targetNeedleRange.Left, this.targetNeedleRange.Bottom, this.targetNeedleRange.Width, this.targetNeedleRange.Height);
            CopyStateDataRangeTo(targetState, targetPosition, sourceState, targetNeedleRange, NeedleRangeMark.B);
        }
    }
}
