/*
 * Control kinds a tool-tip can show, as language-independent names; SintralRowNo is 0.
 */
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// Contains all exposed control kinds with languge-independent keys.
  /// </summary>
  public enum ToolTipConfigurationControlKind
  {
  SintralRowNo,
  StrokeNumber,
  CarriageDirection,
  KnittingSystem,
  HoldDownRear,
  HoldDownFront,
  PresserFoot,
  TakeDownMain,
  TakeDownMainOpen,
  TakeDownAuxiliary,
  Comb,
  CarriageSpeed,
  StitchLengthRear,
  StitchLengthFront,
  StitchLengthSecondRear,
  StitchLengthSecondFront,
  ReclaimingRear,
  ReclaimingFront,
  Cycles,
  RackingCorrection,
  RackingCorrectionAdditionalRear,
  RackingCorrectionAdditionalFront,
  RackingAdditionalRearValue,
  RackingAdditionalFrontValue,
  RackingAdditionalLeftValue,
  RackingAdditionalRightValue,
  Yci,
  Ypi,
  Ycs,
  CDBreast,
  CDElongation,
  CDYCPreset,
  /// <summary>
  /// ControlData_Apio is the only name with an underscore and the 33rd member, so its value is 32.
  /// </summary>
  ControlData_Apio
  }
}
