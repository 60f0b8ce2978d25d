/*
 * Names the properties of a shape-line table item view model as enum values, in three groups: item
 * properties, further names for the grading view, and names for the details view redraw. Values
 * follow declaration order from 0, so inserting a member shifts the number of every later one.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// Having all properties and languge-independent keys of view models item.
  /// </summary>
  public enum TableItemShapeLineViewModelProperties
  {
    /// <summary>
    /// Key is 0, so default(TableItemShapeLineViewModelProperties) is Key, not None.
    /// </summary>
    Key,
    IsUsed,
    IsUsedForSave,
    GradingPointKey,
    AbsolutePositionInCm,
    AbsolutePositionInternalInCm,
    LastAbsolutePositionInCm,
    TargetPositionInCm,
    IsAbsolutePositionXFixedAllSizes,
    IsAbsolutePositionYFixedAllSizes,
    IsAbsolutePositionXMovedInternal,
    IsAbsolutePositionYMovedInternal,
    IsRelativeMovingInsideGroupFixedX,
    IsRelativeMovingInsideGroupFixedY,
    GroupPositionInPercentage,
    IsStartGeometry,
    DeviationPositionInStitches,
    EffectiveCurveLengthInCm,
    IsMonitoringDistanceExceed,
    ErrorState,
    TargetPositionInStitches,
    ItemColor,
    BindOffKnittingElement,
    LineHandKnittingXInStitches,
    LineHandKnittingYInCourses,
    LineSizeXInCm,
    LineSizeYInCm,
    LineSteppingXInStitches,
    LineSteppingYInStitches,
    LineSizeXInStitches,
    LineSizeYInStitches,
    /// <summary>
    /// Main-line settings carry a ForMainLine suffix and sub-line ones ForSubLine, though some,
    /// like SteppingFactor, carry neither.
    /// </summary>
    ShapeCurveTypeForMainLine,
    SteppingFactor,
    SteppingFactorHandKnitting,
    CurveParameterForMainLine,
    GroupFactor,
    GroupFactorId,
    GoreDataForMainLine,
    IsSteppingFactorFixedForSubLine,
    IsGoreKnitting,
    IsEndRowCompensationRow,
    IsHandKnittingSuppressFirstYForSubLine,
    IsHandKnittingSubstitutionRowForSubLine,
    IsHorizontalAlwaysToOriginForMainLine,
    IsImitatedNeckProcessing,
    IsInsertedByBindOffForSubLine,
    IsLineFunctionDefinedByUser,
    IsStartForMainLine,
    IsStitchDensityTransitionForSubLine,
    IsVerticalAlwaysToOriginForMainLine,
    LineLocationForMainLine,
    ShapeMainLineType,
    RangeAttributeKey,
    LineSteppingRemainingXInStitches,
    LineSteppingRemainingYInStitches,
    ShapeLineMirroredKey,
    ShapeMarkKeys,
    StitchDensityKey,
    StitchLengthBorderWidthFront,
    StitchLengthBorderWidthRear,
    StitchLengthBorderKeyFront,
    StitchLengthBorderKeyRear,
    FadeOut,
    Narrowing,
    Widening,
    SteppingPreset,
    MultiStepNarrowing,
    MultiStepWidening,
    IsMultiStep,
    /// <summary>
    /// SortIndex closes the first group at 69; ChildKeys follows as 70.
    /// </summary>
    SortIndex,

    // Names the grading view uses beside the members above.
    ChildKeys,
    EdRuleExtension,
    EdRuleInflowInStitches,
    /// <summary>
    /// Length rules come in separate InCm and InStitches names, so a check for one unit does not
    /// match the other.
    /// </summary>
    EdRuleLengthChangeInCm,
    EdRuleLengthChangeInStitches,
    EdRuleLengthForAligningAbsoluteInCm,
    EdRuleLengthForAligningAbsoluteInStitches,
    EdRuleLengthForAligningRelativeInCm,
    EdRuleLengthForAligningRelativeInStitches,
    EdRuleLengthInCm,
    EdRuleLengthInStitches,
    EdRuleLengthWithoutReinforcingInCm,
    EdRuleLengthWithoutReinforcingInStitches,
    EdRuleModifyLengthsInCm,
    EdRuleModifyLengthsInStitches,
    EdRuleOutflowInStitches,
    EdRuleTemplate,
    EdRuleWeave,
    ExtendInCm,
    GuideLine,
    HasChild,
    HasControl,
    HasGrading,
    HasLine,
    /// <summary>
    /// IMarkDefinition is an enum value here, despite its interface-style name.
    /// </summary>
    IMarkDefinition,
    MarkForModifyingLengths,
    /// <summary>
    /// None sits among the grading names with value 96, so an unset field reads as Key, not None.
    /// </summary>
    None,
    SharpnessForPointClipping,
    SharpnessForPointClippingTolerance,
    SizeInCm,
    SizeInStitches,
    TableOfShapeFormSelection,
    TableOfStitchQuality,
    TableOfStitchQualityChild,
    TableOfStitchWidth,
    TableOfStitchWidthChild,
    TableOfSubLineMark,
    /// <summary>
    /// TableOfSubLineTemplate is 107; DistToBindOff below is 108.
    /// </summary>
    TableOfSubLineTemplate,

    // Names the shape line details view redraws on.
    DistToBindOff,
    AutoSteppingOfMarks,
    FlatWidthAtBindOff,
    FlatWidthAtStart,
    BindOffStepping,
    SteppingType,
    ShapeCurveTypeOfSubLineAtAddedLength,
    ShapeCurveTypeOfSubLineAtAddedWidth,
    ShapeCurveTypeOfSubLineAtBindOff,
    ShapeCurveTypeOfSubLineAtStart,
    SegmentWidthAtStart,
    ShearingAfterDraw,
    /// <summary>
    /// ShearingAfterFinishing is 120, the last of 121 members.
    /// </summary>
    ShearingAfterFinishing
  }
}
