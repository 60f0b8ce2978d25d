/*
 * Drawing attributes a tool-tip can show, as language-independent names: 38 members valued 0 to 37
 * in declaration order.
 */
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// Contains all exposed drawing attributes with languge-independent keys.
  /// </summary>
  public enum ToolTipConfigurationDrawingType
  {
    DrawingTool,
    /// <summary>
    /// The Curser spelling is part of these names; renaming one changes its text.
    /// </summary>
    CurserPositionPatternRow,
    CurserPositionTechnicRow,
    CurserPositionNumeric,
    CurserPositionKnittingElementPatternRow,
    CurserPositionKnittingElementTechnicRow,
    NeedleBedCenterDistance,
    DrawingToolStartEndPositionStitch,
    DrawingToolStartEndPositionNumeric,
    DrawingToolLineLengthNumeric,
    DrawingToolSizeStitch,
    DrawingToolSizeNumeric,
    DrawingToolSizeKnittingElementCount,
    EchoDistanceStitch,
    EchoDistanceNumeric,
    SelectionDistanceStitch,
    SelectionDistanceNumeric,
    ThresholdStitch,
    ThresholdNumeric,
    DefaultPatternSize,
    DefaultResolution,
    DrawingSpace,
    MaxPatternRealSize,
    MaxPatternSize,
    MaxStepElementResolution,
    MaxStepElementSize,
    MinPatternResolution,
    MinStepElementResolution,
    NeedleBedStitchPosition,
    ResolutionOffsetX,
    /// <summary>
    /// From here on, eight names start in lowercase; DrawingTool is 0 and resolutionLimitation is
    /// 37.
    /// </summary>
    bmpResolution1,
    bmpResolution1WSDF,
    bmpSize1,
    bmpSize1WSDF,
    bmpSize2,
    bmpSize2WSDF,
    patternSizeLimitation,
    resolutionLimitation
  }
}
