/*
 * Names every property of a shape mark row: key and use flags, the grading point and position
 * members it shares with the shape line row, its position info, the mark's kind, placement and
 * offsets on a shape line, and the knitting or pattern element it carries with alignment and
 * count.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRefShapeMarkProperties {
    Key, IsUsed, IsUsedForSave,
    /// <summary>
    /// GradingPointKey through GroupPositionInPercentage follow the same order as in
    /// TableItemRefShapeLineProperties.
    /// </summary>
    GradingPointKey
            ,
    AbsolutePositionInCm
            ,
    AbsolutePositionInternalInCm, LastAbsolutePositionInCm, TargetPositionInCm
            , IsAbsolutePositionXFixedAllSizes, IsAbsolutePositionYFixedAllSizes, IsAbsolutePositionXMovedInternal,
    IsAbsolutePositionYMovedInternal, IsRelativeMovingInsideGroupFixedX, IsRelativeMovingInsideGroupFixedY
            ,
    /// <summary>
    /// IsOriginPointAllSizes through AbsolutePositionInStitches match
    /// TableItemRefPositionInfoMarkBaseProperties in order.
    /// </summary>
    GroupPositionInPercentage, IsOriginPointAllSizes, IsPatternElementJacquardForYarnCalculation,
    AbsolutePositionInStitches, ShapeMarkKind, PositionAtShapeLine, MarkContentKind,
    KnittingElement, KnittingElementAlignment, NumberOfKnittingElements,
    PatternElement, PatternElementAlignment,
    OffsetInUnitAtShapeLine, OffsetInStitchesAtShapeLine
            ,
    ZIndex, Name,

    // Names the grading view uses beside the members above.
    HasIndependentXPosOffsetValue,
    HasIndependentYPosOffsetValue,
    HelpValue,
    IsIdentRelevantValue,
    IsPairingValue,
    IsXReductionRedundantValue,
    IsYUnevenSizesExceptionValue,
    ShapeMarkDefinitionId,

    // Named by the shape line details view.
    IsVisibleInDesignerView
  }
}
