using System.ComponentModel;
using Lanvemex.Resources;

namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Separate Pattern areas instruction.
  /// </summary>
  public enum SeparatePatternAreasInstruction : byte {
    /// <summary>
    ///   Standard.
    /// </summary>
    [LocKey(UILabelNames.ttlSeparatePatternAreasStandard, TranslationKeys.UI_LABEL)]
    [Description("Standard")]
    Standard = 0,

    /// <summary>
    ///   Intarsia.
    /// </summary>
    [LocKey(UILabelNames.ttlSeparatePatternAreasIntarsia, TranslationKeys.UI_LABEL)]
    [Description("Intarsia")]
    Intarsia = 1
  }
}
