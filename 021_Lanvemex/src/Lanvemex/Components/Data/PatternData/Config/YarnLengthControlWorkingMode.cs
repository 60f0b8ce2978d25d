using System.ComponentModel;
using Lanvemex.Resources;

namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   EKW.
  /// </summary>
  public enum YarnLengthControlWorkingMode {
    /// <summary>
    ///   Yarn Length Control is not working, Y3,RowMurmur = 0.
    /// </summary>
    [LocKey(UILabelNames.ttlYarnLengthControlOff, TranslationKeys.UI_LABEL)]
    [Description("Off: Y3,ReiheRauschen = 0 ")]
    None = 0,

    /// <summary>
    ///   Yarn Length Control is working in mm, Y3,RowMurmur != 0.
    /// </summary>
    [LocKey(UILabelNames.ttlSettingsYarnLengthControlWorkingInMm, TranslationKeys.UI_LABEL)]
    [Description("Working in mm (optimizing) Y3,ReiheRauschen != 0")]
    WorkingInMm = 1,

    /// <summary>
    ///   uses original knitting values.
    /// </summary>
    [LocKey(UILabelNames.ttlSettingsYarnLengthControlWorkingWithOriginal, TranslationKeys.UI_LABEL)]
    [Description("working with the original values (original.dentas)")]
    WorkingWithOriginal = 2,

    /// <summary>
    ///   Set Yarn Length Control to the special value of the settings.
    /// </summary>
    [LocKey(UILabelNames.ttlYarnLengthControlSettings, TranslationKeys.UI_LABEL)]
    [Description("Working with special Sintral values (settings)")]
    SintralSpecification = 3
  }
}
