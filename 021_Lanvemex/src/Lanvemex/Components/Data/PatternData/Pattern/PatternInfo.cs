using System;

namespace Lanvemex.Components.Data.PatternData.Pattern;

/// <summary>
/// Facts about where a pattern comes from, kept as set (the Sintral check import sets the time of
/// the machine file it read).
/// </summary>
public sealed class PatternInfo
{
    /// <summary>
    /// The last write time (UTC) of the machine file the pattern was imported from.
    /// </summary>
    public DateTime MachineTimestamp { get; set; }

    /// <summary>
    /// The needle plate state the machine file gives (kept as set; nothing reads it).
    /// </summary>
    public int NeedlePlateState { get; set; }
}
