using System;

namespace Lanvemex.Components.Infrastructure
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    [Flags]
    public enum IconDataMembers
    {
        /// <summary>
        /// Bit flags that mark which icon data fields are set; the values skip 0x20.
        /// </summary>
        Message = 0x01,
        Icon = 0x02,
        Tip = 0x04,
        State = 0x08,
        Info = 0x10,
        Realtime = 0x40, //Vista
        UseLegacyToolTips = 0x80  //Vista
    }
}
