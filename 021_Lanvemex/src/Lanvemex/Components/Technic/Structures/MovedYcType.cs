/*
 * Byte-exact layout for a moved yc record, grouped into move, engaging, overrun, absolute
 * position, needle collision and presser foot regions. Every offset is set by hand, so the fields
 * sit back to back: each offset is the previous offset plus that field's width. Changing any width
 * or inserting a field means shifting every later offset by hand.
 */
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Technic.Structures
{
    [StructLayout(LayoutKind.Explicit)]
    public struct MovedYcType
    {
        #region Move

        /// <summary>
        /// MarshalAs I1 keeps each bool at one byte, so these four flags fill offsets 0 to 3 before
        /// the first int at 4.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.I1)]
        public bool Swiveled;
        [FieldOffset(1)]
        [MarshalAs(UnmanagedType.I1)]
        public bool InClamp;
        [FieldOffset(2)]
        [MarshalAs(UnmanagedType.I1)]
        public bool WaitPos;
        [FieldOffset(3)]
        [MarshalAs(UnmanagedType.I1)]
        public bool SEN_Flag;
        [FieldOffset(4)]
        public int MoveFrom;
        [FieldOffset(8)]
        public int MoveTo;

        #endregion

        #region Engaging

        [FieldOffset(12)]
        public int YDLeftDeziNic;
        [FieldOffset(16)]
        public int YDRightDeziNic;
        [FieldOffset(20)]
        public int HL;
        [FieldOffset(24)]
        public int HR;
        [FieldOffset(28)]
        public int CorrectionValueLeftDeziNic;
        [FieldOffset(32)]
        public int CorrectionValueRightDeziNic;
        [FieldOffset(36)]
        public int WaitPosOffset;
        [FieldOffset(40)]
        public int System;
        [FieldOffset(44)]
        public int EngagingWidthLeft;
        [FieldOffset(48)]
        public int EngagingWidthRight;
        [FieldOffset(52)]
        public int FirstKnittingNeedle;
        [FieldOffset(56)]
        public int LastKnittingNeedle;
        /// <summary>
        /// These five one-byte flags take offsets 60 to 64, which puts the next int at the
        /// unaligned offset 65.
        /// </summary>
        [FieldOffset(60)]
        [MarshalAs(UnmanagedType.I1)]
        public bool LeftToRight;
        [FieldOffset(61)]
        [MarshalAs(UnmanagedType.I1)]
        public bool IsPlatingAutarkic;
        [FieldOffset(62)]
        [MarshalAs(UnmanagedType.I1)]
        public bool IsPresserFootActiveAdf;
        [FieldOffset(63)]
        [MarshalAs(UnmanagedType.I1)]
        public bool IsInlayThread;
        [FieldOffset(64)]
        [MarshalAs(UnmanagedType.I1)]
        public bool OutsideKnitBorder;

        #endregion

        #region Overrun

        /// <summary>
        /// From here the ints sit at 65, 69, 73 and so on up to 101, each four bytes wide, so the
        /// last field ends at byte 104.
        /// </summary>
        [FieldOffset(65)]
        public int OverrunDeziNic;
        [FieldOffset(69)]
        public int MaxOverrunDeziNic;

        #endregion

        #region AbsolutePosNic32

        [FieldOffset(73)]
        public int AbsolutePosNic32;
        [FieldOffset(77)]
        public int MaxAbsolutePosNic32;

        #endregion

        #region NeedleCollisionRange

        [FieldOffset(81)]
        public int NeedleCollisionRangeBegin;

        [FieldOffset(85)]
        public int NeedleCollisionRangeEnd;

        #endregion

        #region PresserFootRange

        /// <summary>
        /// The left pair sits at 89 and 93 and the right pair at 97 and 101, each Begin directly
        /// before its End.
        /// </summary>
        [FieldOffset(89)]
        public int LeftPresserFootRangeBeginNic32;
        [FieldOffset(93)]
        public int LeftPresserFootRangeEndNic32;

        [FieldOffset(97)]
        public int RightPresserFootRangeBeginNic32;
        [FieldOffset(101)]
        public int RightPresserFootRangeEndNic32;

        #endregion

    }
}
