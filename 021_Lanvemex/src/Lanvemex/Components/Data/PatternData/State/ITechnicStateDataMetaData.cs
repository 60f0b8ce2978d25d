using System;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>meta data interface for technic state data</summary>
  public interface ITechnicStateDataMetaData : IStateDataBaseMetaData
  {
    /// <summary>width of combs hook of both beds (reduced) in needles</summary>
    Int32 WidthReducedCombHook { get; set; }

    /// <summary>first needle in the design which is knitted</summary>
    Int32 FirstNeedle { get; set; }
  }
}
