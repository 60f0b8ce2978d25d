using System.ComponentModel;
using Lanvemex.Resources;

namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Selection of the value for knitting in racking.
  /// </summary>
  public enum KnittingInRackingCollect : byte {
    /// <summary>
    ///   Not set.
    /// </summary>
    [LocKey(UILabelNames.ttKnittingInRackingCollectOff, TranslationKeys.UI_LABEL)]
    [Description("not set")]
    Off = 0,

    /// <summary>
    ///   The collect value for knitting in racking is direction “fornt”.
    /// </summary>
    [LocKey(UILabelNames.ttKnittingInRackingCollectToFront, TranslationKeys.UI_LABEL)]
    [Description("Km: v = nach vorne")]
    ToFront = 1,

    /// <summary>
    ///   The collect value for knitting in racking is direction “rear”.
    /// </summary>
    [LocKey(UILabelNames.ttKnittingInRackingCollectToRear, TranslationKeys.UI_LABEL)]
    [Description("Km: h = nach hinten")]
    ToRear = 2,
  }
}
