/*
 * Provides the shared setup and copy routines for calculators that build a repeated knitting
 * element or pattern element from a marked area. The constructor resolves the source (the active
 * regionized knitting element, design or not, otherwise the pattern element), clones the knitting
 * element as the target, seeds per-cell source offsets where none exist and records the drawing
 * size. Derived classes validate marks in Init and fill targets with CopyStateDataRangeTo, usually
 * after SetAllPositionsTransparent has blanked them.
 */
namespace Lanvemex.Components.Business;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;

public abstract class RepetitionCalculatorBase
{
    #region Konstruktoren
    /// <summary>
    /// When keData is null only the pattern element path is set up, and the knitting-element
    /// members stay null.
    /// </summary>
    protected RepetitionCalculatorBase(
        IKnittingElementData keData,
        IPatternElementData peData,
        bool isDesign)
    {
        this.SourceKnittingElementData = keData;

        this.SourcePatternElementData = peData;

        if (this.SourceKnittingElementData is not null)
        {
            this.SourceKnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();

            this.SourceKnittingElementHost.KnittingElement = keData;

            // A presenter that is pattern data with design state data selects the design variant
            // even when the caller passed false.
            if (!isDesign)
            {
                isDesign = (keData.Presenter as IPatternData)?.DesignStateData is not null;
            }

            this.SourceRegionizedKnittingElementData =
                isDesign
                    ? this.SourceKnittingElementHost?.GetActiveRegionizedDesignKnittingElement()
                    : this.SourceKnittingElementHost?.GetActiveRegionizedKnittingElement();

            // The target starts as a clone of the whole host element; CreateKnittingElement later
            // clears and resizes it, keeping the regionized source's name and the original
            // presenter.
            this.TargetKnittingElement = this.SourceKnittingElementHost.KnittingElement.LanvemexClone();

            this.TargetKnittingElement.MetaData.Name =
                this.SourceRegionizedKnittingElementData.MetaData.Name;

            this.TargetKnittingElement.Presenter =
                this.SourceKnittingElementHost.KnittingElement.Presenter;

            var keSourceState = this.SourceRegionizedKnittingElementData.StateData;

            // If no row has KeOffsetsX or KeOffsetsY data yet, every cell gets its own
            // coordinates: X is the needle index, Y is the row index or, for design rows, the
            // visual row number minus 1 (number 5 gives 4). Once these kinds are among a row's
            // used needle data, CopyStateDataRangeTo copies them with the rest, so copied cells
            // keep the coordinates of their source cell.
            if (!keSourceState.Rows.Any(x => x.UsedNeedleData.Contains(NeedleDataKind.KeOffsetsX) ||
                                             x.UsedNeedleData.Contains(NeedleDataKind.KeOffsetsY)))
            {
                for (ushort row = 0; row < keSourceState.NrOfRows; row++)
                {
                    var rowData = keSourceState.GetRowByIndex(row);

                    var cpLaNeedle = rowData.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetWriteable();

                    var cpTaNeedle = rowData.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetWriteable();

                    for (ushort needle = 0; needle < keSourceState.NrOfNeedles; needle++)
                    {
                        cpLaNeedle.SetAt(needle, needle);

                        cpTaNeedle.SetAt(needle, (ushort)(rowData.IsDesignRow ? rowData.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).Number - 1 : row));
                    }

                    rowData.Set(NeedleDataKind.KeOffsetsX, cpLaNeedle);

                    rowData.Set(NeedleDataKind.KeOffsetsY, cpTaNeedle);
                }
            }
        }

        // Without a pattern element, the size comes from the active regionized knitting element,
        // resolved through a fresh host.
        IStateDataBase? targetStateData = this.SourcePatternElementData?.StateData;

        if (targetStateData is null)
        {
            var keHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
            keHost.KnittingElement = this.SourceKnittingElementData;
            if (!isDesign)
            {
                isDesign = (keData.Presenter as IPatternData)?.DesignStateData is not null;
            }
            var effectiveRKED = isDesign
                                    ? keHost?.GetActiveRegionizedDesignKnittingElement()?.StateData
                                    : keHost?.GetActiveRegionizedKnittingElement()?.StateData;
            targetStateData = effectiveRKED;
        }

        if (targetStateData is not null)
        {
            // Width is the needle count; height is the row count for pattern elements but only the
            // number of design rows when a knitting element is the source.
            this.RepetitionElementDrawingSize =
                new Size(
                    targetStateData.NrOfNeedles,
                    this.SourceKnittingElementData is null
                        ? targetStateData.NrOfRows
                        : targetStateData
                            .Rows
                            .Count(x => x.IsDesignRow));
        }
    }
    #endregion Konstruktoren

    #region Eigenschaften
    /// <summary>
    /// Step offered to callers; for knitting elements its height may be measured in visual row
    /// numbers rather than row indices.
    /// </summary>
    public Dimension<int> IncreasingStepSize { get; protected set; }

    public bool IsValid { get; protected set; }

    public Size RepetitionElementDrawingSize { get; private set; }

    public IKnittingElementData? TargetKnittingElement { get; set; }

    public bool IsDesign { get; set; }

    /// <summary>
    /// Filled with one evidence message when Init rejects the marks.
    /// </summary>
    internal List<EvidenceMessage> Messages { get; } = new List<EvidenceMessage>();

    protected IKnittingElementData SourceKnittingElementData { get; set; }

    protected IKnittingElementHost SourceKnittingElementHost { get; }

    protected IPatternElementData SourcePatternElementData { get; set; }

    protected IRegionizedKnittingElementData SourceRegionizedKnittingElementData { get; }
    #endregion Eigenschaften

    /// <summary>
    /// The regionized knitting element's state wins; the pattern element's state is used only when
    /// there is none.
    /// </summary>
    internal IStateDataBase SourceStateData
    {
        get
        {
            IStateDataBase stateData = this.SourceRegionizedKnittingElementData?.StateData;
            return stateData ?? this.SourcePatternElementData.StateData;
        }
    }

    #region Methoden
    public abstract IKnittingElementData CreateKnittingElement(
        Dimension<int> repetitionFactor);

    public abstract IPatternElementData CreatePatternElement(
        Dimension<int> repetitionFactor);

    public abstract Dimension<int> GetRepetitionFromExpansion(
        Dimension<int> expansion);

    protected abstract bool Init(
        IStateDataBase state);

    /// <summary>
    /// Step in needle and row indices, used to size created elements.
    /// </summary>
    protected Dimension<int> InternalIncreasingStepSize { get; set; }
    #endregion Methoden

    /// <summary>
    /// Copies the rows of sourceRect from sourceState into targetState at targetPosition, repeating
    /// the block repetition.Width times across and repetition.Height times up. A copy that starts
    /// at a negative position, is empty or would run past the target's needles or rows is skipped
    /// silently, without any message.
    /// </summary>
    protected static void CopyStateDataRangeTo(
        IStateDataBase targetState,
        Position<int> targetPosition,
        IStateDataBase sourceState,
        CartesianRectangle sourceRect,
        Dimension<int> repetition = default,
        NeedleRangeMark copyRangeMark = NeedleRangeMark.Empty)
    {
        if (targetPosition.X < 0 ||
            targetPosition.Y < 0 ||
            sourceRect.Width is 0 ||
            sourceRect.Height is 0)
        {
            return;
        }

        if (targetPosition.X + (sourceRect.Width * repetition.Width) > targetState.NrOfNeedles ||
            targetPosition.Y + (sourceRect.Height * repetition.Height) > targetState.NrOfRows)
        {
            return;
        }

        // Repetition (0, 0) means a single copy.
        if (repetition == new Dimension<int>())
        {
            repetition = new Dimension<int>(1, 1);
        }

        for (var sourceRow = 0; sourceRow < sourceRect.Height; sourceRow++)
        {
            var srcRow = sourceRect.Bottom + sourceRow;

            var sourceRowData = sourceState.GetRowByIndex(srcRow);

            var srcNeedleStates = new HashSet<NeedleDataKind>(sourceRowData.UsedNeedleData);

            // lese alle Daten einer Zeile des Quellbereichs aus
            var sourceNeedleRangeMarks =
                sourceRowData
                    .GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks);

            for (var repRow = 0; repRow < repetition.Height; repRow++)
            {
                #region Zeilennummer und Transparenz
                // Row for vertical repeat repRow, e.g. Y 2, height 3, sourceRow 1 and repRow 1
                // give 2 + 1 + 3 = 6.
                var targetRow = targetPosition.Y + sourceRow + (repRow * sourceRect.Height);

                var rowData = targetState.GetRowByIndex(targetRow);

                var controlDataRowNumberVisualRw =
                    rowData
                        .GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual)
                        .GetWriteable();

                // Only the design-row flag is taken from the source row; the target's row number
                // itself is left unchanged.
                controlDataRowNumberVisualRw.IsDesignRow = sourceRowData.IsDesignRow;

                rowData.Set(
                    ControlDataKind.RowNumberVisual,
                    controlDataRowNumberVisualRw);

                // Transparenz
                var needleDataTransparencyRw =
                    rowData
                        .GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency)
                        .GetWriteable();

                for (var repCol = 0; repCol < sourceRect.Width * repetition.Width; repCol++)
                {
                    // A column becomes opaque when its source range mark equals copyRangeMark, or
                    // always when copyRangeMark is Empty; other columns keep the transparency they
                    // already had.
                    if (copyRangeMark == sourceNeedleRangeMarks.GetAtIndex(sourceRect.Left + repCol) ||
                        copyRangeMark is NeedleRangeMark.Empty)
                    {
                        needleDataTransparencyRw[targetPosition.X + repCol] =
                            NeedleTransparency.Off;
                    }
                }

                rowData.Set(
                    NeedleDataKind.Transparency,
                    needleDataTransparencyRw);
                #endregion Zeilennummer und Transparenz

                #region allgemeine Nadeldaten
                // Every other needle data kind used by the source row is copied over the full
                // width whatever its range mark, so a masked cell holds data but stays
                // transparent; range marks and transparency are skipped so the target's own marks
                // and the opacity set above survive.
                foreach (var srcNeedleState in srcNeedleStates)
                {
                    // ausgenommen sind RangeMarken und Transparenz
                    if (srcNeedleState is
                        NeedleDataKind.NeedleRangeMarks or
                        NeedleDataKind.Transparency)
                    {
                        continue;
                    }

                    var abstractNeedleDatas =
                        sourceRowData.GetOrDefault<INeedleDataBase>(srcNeedleState);

                    var targetNeedleDatas =
                        rowData.GetOrDefault<INeedleDataBase>(srcNeedleState).GetWriteable();

                    // Each horizontal repeat writes sourceRect.Width values from X + repCol *
                    // width, e.g. X 5 and width 4 place repeats at 5, 9 and 13.
                    for (var repCol = 0; repCol < repetition.Width; repCol++)
                    {
                        targetNeedleDatas.CopyFrom(
                            targetPosition.X + (repCol * sourceRect.Width),
                            abstractNeedleDatas,
                            sourceRect.Left,
                            sourceRect.Width);
                    }

                    rowData
                        .Set(
                            srcNeedleState,
                            targetNeedleDatas);
                }
                #endregion allgemeine Nadeldaten
            }
        }
    }

    /// <summary>
    /// Single-copy variant used by the repetition calculators, limiting opacity to columns carrying
    /// needleRangeMark.
    /// </summary>
    protected static void CopyStateDataRangeTo(
        IStateDataBase targetState,
        Position<int> targetPos,
        IStateDataBase sourceState,
        CartesianRectangle sourceRect,
        NeedleRangeMark needleRangeMark) =>
        CopyStateDataRangeTo(
            targetState,
            targetPos,
            sourceState,
            sourceRect,
            new Dimension<int>(1, 1),
            needleRangeMark);

    /// <summary>
    /// Resets every row of the target to transparent with no front or rear needle action, so copies
    /// written afterwards show only their own opaque cells.
    /// </summary>
    protected static void SetAllPositionsTransparent(
        IStateDataBase targetState)
    {
        for (var repRow = 0; repRow < targetState.NrOfRows; repRow++)
        {
            var rowData = targetState.GetRowByIndex(repRow);

            var targetNeedleDatasTransparencyRw = rowData
                .GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency)
                .GetWriteable();

            var targetNeedleDatasNeedleActionFront = rowData
                .GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront)
                .GetWriteable();

            var targetNeedleDatasNeedleActionRear = rowData
                .GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear)
                .GetWriteable();

            // The column count comes from the transparency data, so both needle action arrays must
            // be at least as long.
            for (var repCol = 0; repCol < targetNeedleDatasTransparencyRw.Length; repCol++)
            {
                targetNeedleDatasTransparencyRw[repCol] = NeedleTransparency.Transparent;
                targetNeedleDatasNeedleActionFront[repCol] = NeedleActionId.None;
                targetNeedleDatasNeedleActionRear[repCol] = NeedleActionId.None;
            }

            rowData.Set(NeedleDataKind.Transparency, targetNeedleDatasTransparencyRw);
            rowData.Set(NeedleDataKind.NeedleActionsFront, targetNeedleDatasNeedleActionFront);
            rowData.Set(NeedleDataKind.NeedleActionsRear, targetNeedleDatasNeedleActionRear);
        }
    }
}
