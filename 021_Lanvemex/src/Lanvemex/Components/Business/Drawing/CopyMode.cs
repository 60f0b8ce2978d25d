/*
 * Flags byte naming which data a copy takes; NeedleData | ControlData gives 0x03.
 */
using System;


namespace Lanvemex.Components.Business.Drawing
{
    [Flags]
    public enum CopyMode : byte
    {
        None = 0x00,
        NeedleData = 0x01,
        ControlData = 0x02
    }
}
