namespace Lanvemex.Components.Data.PatternData.Tables {
  /// <summary>
  /// Property identifiers of a knitting range row; Key, IsUsed and IsUsedForSave lead as in the
  /// other row property enums.
  /// </summary>
  public enum TableItemRefKnittingRangeProperties {
    Key, IsUsed, IsUsedForSave,
    Factor, FillId, HeightByMeasurementKey, HeightByFormulaKey, HeightInStitches, KnittingRangeEnd,
    IsRoundedOnTours, LinearHeightInCm, StitchDensityKey, StitchLengthFrontKey, StitchLengthRearKey,
    YarnColorKey, AdditionalYarnColor1Key, AdditionalYarnColor2Key, AdditionalYarnColor3Key, ControlData,
    ItemColor, Index, Description,

    // Names the grading view uses beside the members above.
    ItemName,
    KnittingRangeId,
    KnittingText,
    YarnAllocations,
    YarnComments,
    YarnMgr,

    // Names the knitting range business waits for that no member of the data raises.
    Ease,
    WidthCm,
    ContinuousKnitStitchesPerCm,
    NumberOfKnittingCourses,
    StrapContinuousKnitStitchWidth,
    NotMorphed,
    ManualNumberOfKnitStitches,
    YarnCarrier
  }
}
