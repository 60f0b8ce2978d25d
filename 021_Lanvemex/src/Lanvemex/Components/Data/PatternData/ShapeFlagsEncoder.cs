using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// This class defines the encoder and decoder for shape flags (<see cref="ShapeFlags"/>).
    /// </summary>
    public static class ShapeFlagsEncoder
    {
        #region Binary Masks and Bit Offsets

        /// <summary>
        /// Bits 0 to 8 are single on/off flags. The multi-bit fields below share some of these
        /// positions, so the meaning of a bit depends on which accessor reads it.
        /// </summary>
        private const ushort DockingLeftMask = 0x0001;

        private const ushort DockingRightMask = 0x0002;

        private const ushort SuspendUpMask = 0x0004;

        private const ushort SuspendDownMask = 0x0008;

        private const ushort GoreMask = 0x0010;

        private const ushort SeparationMask = 0x0020;

        private const ushort KnitThroughNeckLeftMask = 0x0040;

        private const ushort KnitThroughNeckRightMask = 0x0080;

        private const ushort ShapeSeparationMask = 0x0100;

        /// <summary>
        /// Top four bits, 0xF000. GetWithoutBasicShapeFlags does not use this mask.
        /// </summary>
        private const ushort SpecialShapeFlagsMask = 0xF000;

        /// <summary>
        /// Bits 9 to 11. Set writes (value &lt;&lt; 9): a value of 3 gives 0x0600, and Get reverses
        /// it with the same mask and shift.
        /// </summary>
        private const ushort ShapeNarrowingOverlapMask = 0x0E00;

        private const int ShapeNarrowingOverlapWidthIndex = 9;

        /// <summary>
        /// Bits 11 and 12. Bit 11 is also the top bit of the narrowing overlap field, so writing
        /// either field can change the other.
        /// </summary>
        private const ushort ShapeNarrowingSteppingDirectionMask = 0x1800;

        private const int ShapeNarrowingSteppingDirectionIndex = 11;

        /// <summary>
        /// Bits 13 and 14. A stored 0x4000 reads back as 0x4000 &gt;&gt; 13 = 2.
        /// </summary>
        private const ushort ShapeNarrowingLookMask = 0x6000;

        private const int ShapeNarrowingLookIndex = 13;

        /// <summary>
        /// Bits 7 and 8. These are the same bits as KnitThroughNeckRightMask and
        /// ShapeSeparationMask.
        /// </summary>
        private const ushort ShapeWideningOverlapMask = 0x0180;

        private const int ShapeWideningOverlapWidthIndex = 7;

        /// <summary>
        /// Bits 9 and 10. These lie inside the narrowing overlap field.
        /// </summary>
        private const ushort ShapeWideningSteppingDirectionMask = 0x0600;

        private const int ShapeWideningSteppingDirectionIndex = 9;

        /// <summary>
        /// Covers the nine single-bit flags in bits 0 to 8.
        /// </summary>
        private const ushort BasicShapeFlagsUsageMask = 0x01FF;

        /// <summary>
        /// Keeps bits 0 to 12, so the basic flags survive here too and only bits 13 to 15 are
        /// dropped.
        /// </summary>
        private const ushort SpecialShapeFlagsUsageMask = 0x1FFF;
        /// Bit 15, the top special bit the narrowing fields leave free: a gore's centre line cell
        /// (A's shape rasterizer marks it).
        private const ushort CenterLineMarkMask = 0x8000;

        #endregion

        #region Static Members.

        /// <summary>
        /// Determines whether the needle lies in a filled shape: any of the basic shape flags is set
        /// (used by the row data's inside-shape spans).
        /// </summary>
        public static bool IsShapeFilled(this ShapeFlags flags)
        {
            return ((ushort)flags & BasicShapeFlagsUsageMask) != 0;
        }

        /// <summary>
        /// Determines whether left docking is enabled.
        /// </summary>
        public static bool IsDockingLeft(this ShapeFlags flags)
        {
            return ((ushort) flags & DockingLeftMask) == DockingLeftMask;
        }

        /// <summary>
        /// Determines whether the flags with the <paramref name="set"/> left docking bit.
        /// </summary>
        public static ShapeFlags SetDockingLeft(this ShapeFlags flags, bool set)
        {
            // Clearing before OR-ing makes the result the same whether or not the bit was already
            // set. Every other single-bit setter uses this pattern.
            if (set)
                return (ShapeFlags) ((ushort) flags & ~DockingLeftMask | DockingLeftMask);

            return (ShapeFlags) ((ushort) flags & ~DockingLeftMask);
        }

        /// <summary>
        /// Determines whether right docking is enabled.
        /// </summary>
        public static bool IsDockingRight(this ShapeFlags flags)
        {
            return ((ushort) flags & DockingRightMask) == DockingRightMask;
        }

        /// <summary>
        /// Determines whether the flags with the <paramref name="set"/> right docking bit.
        /// </summary>
        public static ShapeFlags SetDockingRight(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~DockingRightMask | DockingRightMask);

            return (ShapeFlags) ((ushort) flags & ~DockingRightMask);
        }

        /// <summary>
        /// Determines whether upwards suspension is enabled.
        /// </summary>
        public static bool IsSuspendUp(this ShapeFlags flags)
        {
            return ((ushort) flags & SuspendUpMask) == SuspendUpMask;
        }

        /// <summary>
        /// Determines whether the flags with the <paramref name="set"/> upwards suspension bit.
        /// </summary>
        public static ShapeFlags SetSuspendUp(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~SuspendUpMask | SuspendUpMask);

            return (ShapeFlags) ((ushort) flags & ~SuspendUpMask);
        }

        /// <summary>
        /// Determines whether downwards suspension is enabled.
        /// </summary>
        public static bool IsSuspendDown(this ShapeFlags flags)
        {
            return ((ushort) flags & SuspendDownMask) == SuspendDownMask;
        }

        /// <summary>
        /// Determines whether the flags with the <paramref name="set"/> downwards suspension bit.
        /// </summary>
        public static ShapeFlags SetSuspendDown(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~SuspendDownMask | SuspendDownMask);

            return (ShapeFlags) ((ushort) flags & ~SuspendDownMask);
        }

        /// <summary>
        /// Determines whether gore is enabled for this shape.
        /// </summary>
        public static bool IsGore(this ShapeFlags flags)
        {
            return ((ushort) flags & GoreMask) == GoreMask;
        }

        /// <summary>
        /// Determines whether the flags with gore set.
        /// </summary>
        public static ShapeFlags SetGore(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~GoreMask | GoreMask);

            return (ShapeFlags) ((ushort) flags & ~GoreMask);
        }

        /// <summary>
        /// Determines whether separation is enabled for this shape.
        /// </summary>
        public static bool IsSeparation(this ShapeFlags flags)
        {
            return ((ushort) flags & SeparationMask) == SeparationMask;
        }

        /// <summary>
        /// Determines whether the flags with separation set.
        /// </summary>
        public static ShapeFlags SetSeparation(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~SeparationMask | SeparationMask);

            return (ShapeFlags) ((ushort) flags & ~SeparationMask);
        }

        /// <summary>
        /// Determines whether separation via shape is enabled for this shape.
        /// </summary>
        public static bool IsShapeSeparation(this ShapeFlags flags)
        {
            return ((ushort) flags & ShapeSeparationMask) == ShapeSeparationMask;
        }

        /// <summary>
        /// Determines whether the flags with the <paramref name="set"/> shape separation bit.
        /// </summary>
        public static ShapeFlags SetShapeSeparation(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~ShapeSeparationMask | ShapeSeparationMask);

            return (ShapeFlags) ((ushort) flags & ~ShapeSeparationMask);
        }

        /// <summary>
        /// Determines whether knit through neck is enabled for this shape.
        /// </summary>
        public static bool IsKnitThroughNeck(this ShapeFlags flags)
        {
            // True when either side is set. Use the Left or Right getters to tell the sides apart.
            return ((ushort) flags & KnitThroughNeckLeftMask) == KnitThroughNeckLeftMask ||
                   ((ushort) flags & KnitThroughNeckRightMask) == KnitThroughNeckRightMask;
        }

        /// <summary>
        /// Determines whether knit through neck left is enabled for this shape.
        /// </summary>
        public static bool IsKnitThroughNeckLeft(this ShapeFlags flags)
        {
            return ((ushort) flags & KnitThroughNeckLeftMask) == KnitThroughNeckLeftMask;
        }

        /// <summary>
        /// Determines whether the flags with the <paramref name="set"/> left knit through neck bit.
        /// </summary>
        public static ShapeFlags SetKnitThroughNeckLeft(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~KnitThroughNeckLeftMask | KnitThroughNeckLeftMask);

            return (ShapeFlags) ((ushort) flags & ~KnitThroughNeckLeftMask);
        }

        /// <summary>
        /// Gives the flags with the <paramref name="set"/> centre line mark bit (a gore's centre line
        /// cell, as A's shape rasterizer fills it).
        /// </summary>
        public static ShapeFlags SetCenterLineMark(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~CenterLineMarkMask | CenterLineMarkMask);

            return (ShapeFlags) ((ushort) flags & ~CenterLineMarkMask);
        }

        /// <summary>
        /// Determines whether knit through neck right is enabled for this shape.
        /// </summary>
        public static bool IsKnitThroughNeckRight(this ShapeFlags flags)
        {
            return ((ushort) flags & KnitThroughNeckRightMask) == KnitThroughNeckRightMask;
        }

        /// <summary>
        /// Determines whether the flags with the <paramref name="set"/> right knit through neck bit.
        /// </summary>
        public static ShapeFlags SetKnitThroughNeckRight(this ShapeFlags flags, bool set)
        {
            if (set)
                return (ShapeFlags) ((ushort) flags & ~KnitThroughNeckRightMask | KnitThroughNeckRightMask);

            return (ShapeFlags) ((ushort) flags & ~KnitThroughNeckRightMask);
        }

        /// <summary>
        /// Determines the shape width overlap narrowing.
        /// </summary>
        public static ShapeFlags SetNarrowingOverlapWidth(this ShapeFlags flags,
            ShapeOverlapWidthNarrowing overlapWidth)
        {
            // Only the target field is cleared. The shifted value is not masked, so a value wider
            // than the field spills into higher bits. Callers must pass values that fit: 0 to 7
            // here.
            int code = (ushort) flags & ~ShapeNarrowingOverlapMask;
            int of = (byte) overlapWidth;
            // The int result is truncated to ushort, so anything shifted past bit 15 is lost.
            return (ShapeFlags) (ushort) (code | of << ShapeNarrowingOverlapWidthIndex);
        }

        /// <summary>
        /// Gets the shape width overlap narrowing.
        /// </summary>
        public static ShapeOverlapWidthNarrowing GetNarrowingOverlapWidth(this ShapeFlags flags)
        {
            return (ShapeOverlapWidthNarrowing) (byte) (((ushort) flags & ShapeNarrowingOverlapMask) >>
                                                        ShapeNarrowingOverlapWidthIndex);
        }

        /// <summary>
        /// Defines the narrowing step direction.
        /// </summary>
        public static ShapeFlags SetNarrowingSteppingDirection(this ShapeFlags flags, ShapeSteppingDirection direction)
        {
            // Fits 0 to 3. Bit 11 is shared with the overlap width, so the order of the two Set
            // calls decides bit 11.
            int code = (ushort) flags & ~ShapeNarrowingSteppingDirectionMask;
            int of = (byte) direction;
            return (ShapeFlags) (ushort) (code | of << ShapeNarrowingSteppingDirectionIndex);
        }

        /// <summary>
        /// Gets the narrowing step direction.
        /// </summary>
        public static ShapeSteppingDirection GetNarrowingSteppingDirection(this ShapeFlags flags)
        {
            return (ShapeSteppingDirection)
                (byte) (((ushort) flags & ShapeNarrowingSteppingDirectionMask) >>
                        ShapeNarrowingSteppingDirectionIndex);
        }

        /// <summary>
        /// Determines the shape narrowing look.
        /// </summary>
        public static ShapeFlags SetNarrowingLook(this ShapeFlags flags, ShapeNarrowingLook look)
        {
            // Fits 0 to 3. Anything larger spills into bit 15.
            int code = (ushort) flags & ~ShapeNarrowingLookMask;
            int of = (byte) look;
            return (ShapeFlags) (ushort) (code | of << ShapeNarrowingLookIndex);
        }

        /// <summary>
        /// Gets the shape narrowing look.
        /// </summary>
        public static ShapeNarrowingLook GetNarrowingLook(this ShapeFlags flags)
        {
            return (ShapeNarrowingLook) (byte) (((ushort) flags & ShapeNarrowingLookMask) >> ShapeNarrowingLookIndex);
        }

        /// <summary>
        /// Determines the shape width overlap widening.
        /// </summary>
        public static ShapeFlags SetWideningOverlapWidth(this ShapeFlags flags,
            ShapeOverlapWidthWidening overlapWidth)
        {
            // Fits 0 to 3. This rewrites bits 7 and 8, which also replaces the right knit through
            // neck and shape separation flags.
            int code = (ushort) flags & ~ShapeWideningOverlapMask;
            int of = (byte) overlapWidth;
            return (ShapeFlags) (ushort) (code | of << ShapeWideningOverlapWidthIndex);
        }

        /// <summary>
        /// Gets the shape width overlap widening.
        /// </summary>
        public static ShapeOverlapWidthWidening GetWideningOverlapWidth(this ShapeFlags flags)
        {
            return (ShapeOverlapWidthWidening) (byte) (((ushort) flags & ShapeWideningOverlapMask) >>
                                                       ShapeWideningOverlapWidthIndex);
        }

        /// <summary>
        /// Defines the widening step direction.
        /// </summary>
        public static ShapeFlags SetWideningSteppingDirection(this ShapeFlags flags, ShapeSteppingDirection direction)
        {
            // Fits 0 to 3. This rewrites bits 9 and 10 of the narrowing overlap width.
            int code = (ushort) flags & ~ShapeWideningSteppingDirectionMask;
            int of = (byte) direction;
            return (ShapeFlags) (ushort) (code | of << ShapeWideningSteppingDirectionIndex);
        }

        /// <summary>
        /// Gets only the basic shape flags.
        /// </summary>
        public static ShapeFlags GetBasicShapeFlags(this ShapeFlags flags)
        {
            return (ShapeFlags) ((ushort) flags & BasicShapeFlagsUsageMask);
        }

        /// <summary>
        /// Gets the flags masked with the special shape flags usage mask.
        /// </summary>
        public static ShapeFlags GetWithoutBasicShapeFlags(this ShapeFlags flags)
        {
            return (ShapeFlags) ((ushort) flags & SpecialShapeFlagsUsageMask);
        }

        /// <summary>
        /// Gets shape widening step direction.
        /// </summary>
        public static ShapeSteppingDirection GetWideningSteppingDirection(this ShapeFlags flags)
        {
            return (ShapeSteppingDirection)
                (byte) (((ushort) flags & ShapeWideningSteppingDirectionMask) >>
                        ShapeWideningSteppingDirectionIndex);
        }

        /// <summary>
        /// Converts <paramref name="flags"/> to string.
        /// </summary>
        public static string ToString(this ShapeFlags flags)
        {
            // Formats as four upper-case hex digits, so 0x0013 becomes "#0013". Enum instances
            // already have their own ToString, which C# picks before an extension method with the
            // same signature.
            return "#" + ((ushort) flags).ToString("X4");
        }

        /// <summary>
        /// Converts given <paramref name="source"/> to its equivalent <see cref="ShapeFlags"/>.
        /// </summary>
        public static bool TryParse(string source, out ShapeFlags flags)
        {
            ushort value;
            // Accepts only plain decimal text in the ushort range. Any number in that range is
            // taken as is, with no check of which bits are meaningful.
            if (ushort.TryParse(source, out value))
            {
                flags = (ShapeFlags) value;
                return true;
            }

            // On failure the out value is None, so callers can use it without checking the result.
            flags = ShapeFlags.None;
            return false;
        }

        #endregion
    }
}
