using System;

namespace Lanvemex.Components.Infrastructure
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    [Flags]
    public enum BalloonFlags
    {
        /// <summary>
        /// The low values 1 to 3 are an icon selection, not separate bits: Error (3) equals Info
        /// combined with Warning.
        /// </summary>
        None = 0,
        Info = 1,
        Warning = 2,
        Error = 3,
        User = 4,
        /// <summary>
        /// Modifier bits from 0x10 upward can be combined with an icon value.
        /// </summary>
        NoSound = 0x10, //don't play a sound
        LargeIcon = 0x20, //Vista-style large icon
        RespectQuietTime = 0x80, //respect quiet time
    }
}
