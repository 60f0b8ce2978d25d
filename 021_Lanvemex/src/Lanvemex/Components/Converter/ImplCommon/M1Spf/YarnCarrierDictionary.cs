using System.Collections.Generic;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision;

namespace Lanvemex.Components.Converter.ImplCommon.M1Spf
{
  /// <summary>
  ///     The yarn carriers' names by their carrier keys, as the .spf yarn carrier part compares them:
  ///     the Vision setup's map (<see cref="VisionSetupYarnCarriers.Map"/>).
  /// </summary>
  internal static class YarnCarrierDictionary
  {
    /// <summary>
    ///     Each mapped carrier key with its carrier name.
    /// </summary>
    public static IEnumerable<KeyValuePair<Key16, ITableItemYcEnums.YarnCarrierNames>> Items
    {
      get { return VisionSetupYarnCarriers.Map; }
    }
  }
}
