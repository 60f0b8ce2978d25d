using System;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Setting for print line arrow shape on the ends of the arrow.
/// </summary>
[Flags]
public enum PrintArrowEnds
{
    /// <summary>
    /// This is a flags enum in which Both equals Start | End, so test each end with HasFlag.
    /// </summary>
    None = 0,
    Start = 1,
    End = 2,
    Both = 3
}
