using System;
using System.Runtime.InteropServices;
using Lanvemex.Resources;

namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Interface for the comb and clamp data.
  /// </summary>
  [Guid("86DD45CD-62C5-4663-AF63-D1ED142F8D4C")]
  public interface ICombAndClampData : IDataContract, ILanvemexCloneable<ICombAndClampData> {
    /// <summary>
    ///   true = Comb thread via module: References must be switched; false = Comb thread via MC switch.
    /// </summary>
    bool IsCombthreadModule { get; }

    /// <summary>
    ///   Indicator if Clamping on start should be switch off.
    /// </summary>
    bool IsClampingAtCastOff { get; }

    /// <summary>
    ///   knitting element to knit after comb thread or start.
    /// </summary>
    UnionKeyOrId PickupAfterPressOffKnittingElement { get; }

    /// <summary>
    ///   Use a clamp on start, by default true for automatic machines otherwise set to false.
    /// </summary>
    bool UseClamp { get; }

    /// <summary>
    ///   true if the pickup after pressed off is used.
    /// </summary>
    bool UsePickupAfterPressOff { get; }

    /// <summary>
    ///   Returns a rw copy.
    /// </summary>
    /// <returns></returns>
    ICombAndClampDataRw GetWriteable();

    bool AutoPattern();


  }

}
