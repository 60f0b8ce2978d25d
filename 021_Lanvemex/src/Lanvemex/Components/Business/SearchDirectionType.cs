/*
 * Flags byte with one bit per direction, so All = 0x0F and UpAndDown = 0x03.
 */
using System;


namespace Lanvemex.Components.Business
{
    [Flags]
    public enum SearchDirectionType: byte
    {
        Undefined   = 0x00,
        Up          = 0x01,
        Down        = 0x02,
        Left        = 0x04,
        Right       = 0x08,
        LeftAndRight= Left | Right,
        UpAndDown   = Up   | Down,
        All         = Up   | Down | Left | Right
    }
}
