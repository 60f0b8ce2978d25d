using Lanvemex.Resources;
using System.ComponentModel;

namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   EKW for lines with missing jacquard.
  /// </summary>
  public enum TakeDownInEmptyRows : byte {
    /// <summary>
    ///   'Take W0'
    /// </summary>
    [LocKey(UILabelNames.ttlTakeDownWithW0,  (TranslationKeys.UI_LABEL))]
    [Description("W0 nehmen")]
    TakeW0 = 0,

    /// <summary>
    ///   'Take from previous stroke'
    /// </summary>
    [LocKey(UILabelNames.ttlTakeDownFromPreviousStroke,  (TranslationKeys.UI_LABEL))]
    [Description("")]
    TakeFromPreviousStroke = 1,

    /// <summary>
    ///   'Take from following stroke'
    /// </summary>
    [LocKey(UILabelNames.ttlTakeDownFromFollowingStroke,  (TranslationKeys.UI_LABEL))]
    [Description("")]
    TakeFromFollowingStroke = 2,
  }
}
