/*
 * Names every property of a shape line row: key and use flags, grading point and position members,
 * position info, color and bind-off element, line sizes and stepping in centimetres, stitches and
 * courses, curve and gore data, a long run of line option flags, and references to range
 * attributes, mirrored lines, marks, stitch density and stitch length borders. It ends with
 * fade-out, narrowing, widening, stepping preset and multi-step settings.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  /// <summary>
  /// Members take consecutive values from 0 in declaration order, so inserting one anywhere shifts
  /// the numeric value of every later member.
  /// </summary>
  public enum TableItemRefShapeLineProperties
  {
    Key, IsUsed, IsUsedForSave,
    /// <summary>
    /// GradingPointKey through GroupPositionInPercentage form the same sequence, in the same order,
    /// as in TableItemRefShapeMarkProperties.
    /// </summary>
    GradingPointKey
            ,
    AbsolutePositionInCm
            ,
    AbsolutePositionInternalInCm, LastAbsolutePositionInCm, TargetPositionInCm
            ,
    IsAbsolutePositionXFixedAllSizes, IsAbsolutePositionYFixedAllSizes, IsAbsolutePositionXMovedInternal,
    IsAbsolutePositionYMovedInternal, IsRelativeMovingInsideGroupFixedX, IsRelativeMovingInsideGroupFixedY,
    GroupPositionInPercentage
            ,
    /// <summary>
    /// IsStartGeometry through TargetPositionInStitches match
    /// TableItemRefPositionInfoLineBaseProperties in name and order.
    /// </summary>
    IsStartGeometry   //Parent = ShapeFlags
            ,
    DeviationPositionInStitches

            , EffectiveCurveLengthInCm, IsMonitoringDistanceExceed, ErrorState, TargetPositionInStitches
            ,
    ItemColor, BindOffKnittingElement
            ,
    LineHandKnittingXInStitches, LineHandKnittingYInCourses, LineSizeXInCm, LineSizeYInCm
            ,
    LineSteppingXInStitches, LineSteppingYInStitches, LineSizeXInStitches, LineSizeYInStitches,
    ShapeCurveTypeForMainLine, SteppingFactor, SteppingFactorHandKnitting
            ,
    CurveParameterForMainLine, GroupFactor, GroupFactorId, GoreDataForMainLine
            ,
    IsSteppingFactorFixedForSubLine, IsGoreKnitting, IsEndRowCompensationRow, IsHandKnittingSuppressFirstYForSubLine,
    IsHandKnittingSubstitutionRowForSubLine, IsHorizontalAlwaysToOriginForMainLine, IsImitatedNeckProcessing,
    IsInsertedByBindOffForSubLine, IsLineFunctionDefinedByUser, IsStartForMainLine, IsStitchDensityTransitionForSubLine,
    IsVerticalAlwaysToOriginForMainLine, LineLocationForMainLine, ShapeMainLineType
            ,
    RangeAttributeKey, LineSteppingRemainingXInStitches, LineSteppingRemainingYInStitches,
    ShapeLineMirroredKey, ShapeMarkKeys, StitchDensityKey,
    StitchLengthBorderWidthFront, StitchLengthBorderWidthRear, StitchLengthBorderKeyFront, StitchLengthBorderKeyRear,
    FadeOut, Narrowing, Widening,
    SteppingPreset,
    MultiStepNarrowing, MultiStepWidening, IsMultiStep
  }
}
