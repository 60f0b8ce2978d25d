namespace Lanvemex.Components.Data.PatternData.Tables {
  /// <summary>
  /// Automatic is 0, and S1 to S6 map to the values 1 to 6.
  /// </summary>
  public enum YcInSystem : byte {
    Automatic,
    S1,
    S2,
    S3,
    S4,
    S5,
    S6,
  }

  /// <summary>
  /// How a yarn wheel track entry is assigned: track lookup, base position lookup, or lock.
  /// </summary>
  public enum YcTrackEntryType : byte {
    /// <summary>
    /// Automatische Zuteilung zwecks Gültigkeit von Schlittengeschwindigkeit,
    /// Anschlage und Rakung. Verwendet Positionen aus der Ypi-Tabelle.
    /// </summary>
    TrackLookup,
    /// <summary>
    /// Baut auf Netzteil auf (arrangiert Netzteile), fehlerhaft Fehlerliste).
    /// </summary>
    BasePositionLookup,
    /// <summary>
    /// Sperrt dieses eine Fadenrad.
    /// </summary>
    TrackAllocationLock,
  }
}
