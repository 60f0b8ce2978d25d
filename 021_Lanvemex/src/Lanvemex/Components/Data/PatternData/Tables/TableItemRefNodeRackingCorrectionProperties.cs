/*
 * Names the properties of a racking correction node row: region key and description, then
 * correction, direction, speed and overracking values, each with its short code in the comment
 * above it. Correction, direction and overracking each cover the rear needle bed and the rear,
 * front, left and right additional beds. Speed covers only the rear needle bed, the rear and front
 * additional beds, and a divided additional bed.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefNodeRackingCorrectionProperties
  {
    RegionKey,
    Description,
    // S_B1_1_KR
    CorrectionNeedleBedRear,
    // S_BZ_1_KR
    CorrectionAdditionalBedRear,
    // S_BZ_2_KR
    CorrectionAdditionalBedFront,
    // S_BZ_3_KR
    CorrectionAdditionalBedLeft,
    // S_BZ_4_KR
    CorrectionAdditionalBedRight,
    // S_B1_1_S
    DirectionNeedleBedRear,
    // S_BZ_1_S
    DirectionAdditionalBedRear,
    // S_BZ_2_S
    DirectionAdditionalBedFront,
    // S_BZ_3_S
    DirectionAdditionalBedLeft,
    // S_BZ_4_S
    DirectionAdditionalBedRight,
    // S_B1_1_V
    SpeedNeedleBedRear,
    // S_BZ_1_V
    SpeedAdditionalBedRear,
    // S_BZ_2_V
    SpeedAdditionalBedFront,
    // S_BZ_5_V
    SpeedAdditionalBedDivided,
    // S_B1_B
    OverrackingNeedleBedRear,
    // S_BZ_B_1
    OverrackingAdditionalBedRear,
    // S_BZ_B_2
    OverrackingAdditionalBedFront,
    // S_BZ_B_3
    OverrackingAdditionalBedLeft,
    // S_BZ_B_4
    OverrackingAdditionalBedRight,
  }
}
