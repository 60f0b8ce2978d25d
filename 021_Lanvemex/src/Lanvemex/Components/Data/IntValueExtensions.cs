using System;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Narrowing of a number to the byte or ushort a control data stores; a number out of range
    /// throws (OverflowException).
    /// </summary>
    public static class IntValueExtensions
    {
        public static byte ToByte(this int value)
        {
            return Convert.ToByte(value);
        }

        public static ushort ToUShort(this int value)
        {
            return Convert.ToUInt16(value);
        }
    }
}
