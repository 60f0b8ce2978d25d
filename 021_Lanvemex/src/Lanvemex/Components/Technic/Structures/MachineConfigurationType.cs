/*
 * Fixed byte layout for a machine configuration record: three one-byte flags at offsets 0 to 2,
 * ints at 3, 7 and 11, and a double at 15. There are no gaps, so the fields span 23 bytes.
 */
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Technic.Structures
{
    [StructLayout(LayoutKind.Explicit)]
    public struct MachineConfigurationType
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.I1)]
        public bool IsAfdf;
        [FieldOffset(1)]
        [MarshalAs(UnmanagedType.I1)]
        public bool IsOKC;
        [FieldOffset(2)]
        [MarshalAs(UnmanagedType.I1)]
        public bool IsCoarse;
        [FieldOffset(3)]
        public int TrackCount;
        [FieldOffset(7)]
        public int YcPerTrack;
        [FieldOffset(11)]
        public int NeedleCount;
        [FieldOffset(15)]
        public double Gauge;
    }
}
