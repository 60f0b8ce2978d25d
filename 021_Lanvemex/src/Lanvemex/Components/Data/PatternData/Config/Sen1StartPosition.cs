using Lanvemex.Resources;
using System.ComponentModel;

namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Systeme-actuator starting position.
  /// </summary>
  public enum Sen1StartPosition : byte {
    /// <summary>
    ///   Left.
    /// </summary>
    [LocKey(UILabelNames.ttlSen1Left, (TranslationKeys.UI_LABEL))]
    [Description("Left")]
    AtFirstNeedle = 0,

    /// <summary>
    ///   Right.
    /// </summary>
    [LocKey(UILabelNames.ttlSen1Right, (TranslationKeys.UI_LABEL))]
    [Description("Right")]
    AtLastNeedle = 1,

    /// <summary>
    ///   Center.
    /// </summary>
    [LocKey(UILabelNames.ttlSen1Center, (TranslationKeys.UI_LABEL))]
    [Description("Center")]
    AtNeedleBedCenter = 2,

    /// <summary>
    ///   At knitting row.
    /// </summary>
    [LocKey(UILabelNames.ttlSen1PatArea, (TranslationKeys.UI_LABEL))]
    [Description("At knitting row")]
    AtNeedle = 3,
  }
}
