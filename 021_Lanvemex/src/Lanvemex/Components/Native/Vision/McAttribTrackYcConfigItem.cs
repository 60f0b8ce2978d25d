using Lanvemex.Components.Data.PatternData.Machine;
using System.Linq;

namespace Lanvemex.Components.Native.Vision
{
  /// <summary>
  /// Represents the content of an entry in the table
  /// <code>MachTrackYcConfigLists</code>.
  /// </summary>
  sealed class McAttribTrackYcConfigItem : IMcAttribTrackYcConfigItem
  {
    /// <summary>
    /// The IDs in the <code>ConfigurationID</code> column.
    /// </summary>
    public int ConfigId { get; internal set; }
    public int Track { get; internal set; }
    public int YcCount { get; internal set; }

    // supported systems
    public int[] YcTypesLL { get; internal set; }
    public int[] YcTypesL { get; internal set; }
    public int[] YcTypesR { get; internal set; }
    public int[] YcTypesRR { get; internal set; }

    /// <summary>
    /// Union removes duplicates, so a system supported on several sides appears once, in first-seen
    /// order: LL, L, R, RR.
    /// </summary>
    public int[] YcTypes
    {
      get
      {
        var yc = YcTypesLL.Union(YcTypesL);
        var yc2 = YcTypesR.Union(YcTypesRR);
        return yc.Union(yc2).ToArray();
      }
    }
    /// <summary>
    /// These are system IDs; the matching YcTypes arrays hold the tracks assigned to each system.
    /// </summary>
    public int YcSupportedTypesLL { get; internal set; }
    public int YcSupportedTypesL { get; internal set; }
    public int YcSupportedTypesR { get; internal set; }
    public int YcSupportedTypesRR { get; internal set; }
  }
}
