namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Interface for the comb and clamp data.
  /// </summary>
  public interface ICombAndClampDataRw : IDataContract, ILanvemexCloneable<ICombAndClampDataRw> {
    /// <summary>
    ///   Turn/modular section for Comb Thread: Comb thread functions (from 32 knitting needle) upon MP> 3000.
    /// </summary>
    bool IsCombthreadModule { get; set; }

    /// <summary>
    ///   Indicator if Clamping on start should be switched off.
    /// </summary>
    bool IsClampingAtCastOff { get; set; }

    /// <summary>
    ///   knitting element to knit after comb thread or start.
    /// </summary>

    UnionKeyOrId PickupAfterPressOffKnittingElement { get; set; }

    /// <summary>
    ///   Use a clamp on start, by default true for automatic machines otherwise set to false.
    /// </summary>
    bool UseClamp { get; set; }

    /// <summary>
    ///   true if the pickup after press off is used.
    /// </summary>
    bool UsePickupAfterPressOff { get; set; }

    void SetAutoPattern(bool value);
  }

}
