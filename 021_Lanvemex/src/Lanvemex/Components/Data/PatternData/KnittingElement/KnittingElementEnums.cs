using System;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// Flags enum: the form module values share bit 0x20, so test for any form module with HasFlag
    /// on 0x20 rather than with equality.
    /// </summary>
    [Flags]
    public enum KnittingElementTypes : long
    {
        Undefined               = 0x0,
        DrawingModule           = 0x1,
        TechnicModule           = 0x2,
        ColorArrangement        = 0x4,
        ModuleArrangement       = 0x8,
        StartElement            = 0x10,
        /// <summary>
        /// 0x120 is 0x100 combined with the shared form module bit 0x20; the other form module
        /// values follow the same pattern with higher bits.
        /// </summary>
        NarrowingFormModule     = 0x120,
        MultiNarrowingFormModule= 0x220,
        WideningFormModule      = 0x420,
        MultiWideningFormModule = 0x820,
        BindOffFormModule       = 0x1020,
        /// <summary>
        /// 0x40 is declared last but sits below the form module bits, so new values must not reuse
        /// 0x20, 0x40 or the 0x100 to 0x1000 bits.
        /// </summary>
        JacquardElement         = 0x40,
        Normal = 0x2000,
        KnitLiftUp = 0x4000,
        KnitLiftDown = 0x8000,
        KnitLiftLowered = 0x10000,
        KnitUp1Down1 = 0x20000,
        KnitLiftUp1Down1 = 0x40000,
        KnitTuck = 0x80000,
        KnitTransfer = 0x100000,
        KnitMiss = 0x200000,
        KnitHold = 0x400000,
        KnitDoubleStitch = 0x800000,
        KnitDoubleStitchCrossing = 0x1000000,
        // The file kinds that have a local folder of their own (the path finder names them one by
        // one, never combined), on free bits.
        Smx = 0x2000000,
        Scpx = 0x4000000,
        Cpx = 0x8000000,
        CamSet = 0x10000000,
        Pxm = 0x20000000,
        YcPreset = 0x40000000,
        /// <summary>
        /// A background element (the only type whose width and visual row height the store keeps), on the free bit 0x80.
        /// </summary>
        Background = 0x80,
        /// <summary>
        /// A net end element (the jacquard border's transition), on the bit 0x80000000.
        /// </summary>
        NetEnd = 0x80000000,
        // Element kinds that callers name and no member above means, at the end on free bits
        // (the enum is stored by name).
        Cttp = 0x100000000,
        Sintral = 0x200000000,
        ModuleDefinition = 0x400000000,
        PickupAfterPressing = 0x800000000,
        Doubling = 0x1000000000,
        // The jacquard table's linear jacquard elements.
        JacquardLinear = 0x2000000000,
        MainPattern = 0x4000000000,
        // The yarn carrier path elements the colour parameter table selects.
        YarnCarrierPath = 0x8000000000,
        // The knitting element list's shape folders: background and frame, left and right, and stitch patterns.
        BackgroundLeft = 0x10000000000,
        BackgroundRight = 0x20000000000,
        FrameLeft = 0x40000000000,
        FrameRight = 0x80000000000,
        StitchPattern = 0x100000000000,
        // The flying technic and beehive nep elements, whose shape commands the knitting element state switches off.
        FlyingTechnic = 0x200000000000,
        BeehiveNepProduction = 0x400000000000,
        // The needle and regionized elements that the new region dialog offers as filling.
        Needle = 0x800000000000,
        Regionized = 0x1000000000000,
        // The element kinds the global status and its attribute dictionary name.
        DesignIntarsia = 0x2000000000000,
        DesignSquares = 0x4000000000000,
        JacquardPattern = 0x8000000000000,
        ShapeBindOff = 0x10000000000000,
        ShapeCastOn = 0x20000000000000,
        ShapeNarrowing = 0x40000000000000,
        ShapeSelvedge = 0x80000000000000,
        ShapeWidening = 0x100000000000000,
        MfrgNoTransfer = 0x200000000000000,
        MfrgTransferLeft = 0x400000000000000,
        DwMarkerPik = 0x800000000000000,
        // The form module flags that IsFormModule masks.
        Channel = 0x1000000000000000,
        TechnicalGrid = 0x2000000000000000,
        Border = 0x4000000000000000,
        // A knitting element of two colours, whose regions the pattern element mirroring turns
        // to their other side.
        DoubleColored = unchecked((long)0x8000000000000000),
        // The element kinds the pattern document registers as form modules (on
        // the bits no member holds alone: the form module bit and the bits beside it).
        Form = 0x20,
        Shape = 0x100,
        Module = 0x200,
        Structure = 0x400,
        Macro = 0x800,
        // The element kinds whose form module source regions the localizer re-keys, V shapes
        // among them (on values no member holds).
        VShape = 0x3,
        Block = 0x5,
        Ranges = 0x6,
        Symbol = 0x7,
        Pass = 0x9,
        // A plain fabric, the only element a gore section's module is cut from (the shape
        // rasterizer's Unfold; on a value no member holds).
        Fabric = 0xA
    }

    /// <summary>
    /// Not a flags enum; values are implicit and ordered, so inserting a member shifts every value
    /// after it.
    /// </summary>
    public enum KnittingElementSubTypes
    {
        Undefined,
        IntarsiaKnitIn,
        IntarsiaNodeStart,
        IntarsiaKnitOut,
        IntarsiaNodeEnd,
        IntarsiaBinding,
        IntarsiaFeedIn,
        ProtectionRowsWithComb,
        ProtectionRowsWithoutComb,
        YGHome,
        MultiGaugeTransferCoarseToFine,
        MultiGaugeTransferFineToCoarse,
        Adjustment,
        NetPickupIntarsiaJacquard,
        NetPickupBlockJacquard,
        NetEndBlockJacquard,
        NetEndIntarsiaJacquard,
        CombYarn1Piece,
        CombYarn2Piece,
        FloatAndLock1Piece,
        FloatAndLock2Piece,
        KnitInEmptyRoom2Piece,
        JacquardEmpty,
        JacquardNetFull,
        JacquardNet1x1,
        JacquardNet1x2,
        JacquardNet1x3,
        JacquardNet1x4,
        JacquardStripeTwill,
        MultiGauge,
        Fixed,
        NetSmartVisibleMeshTuckPattern,
        NetSmartMulticolorPattern,
        NetSmartClearFloatMeshPattern,
        NetSmartColorToneMeshPattern,
        Condensing1x1,
        Condensing1x1of2,
        Condensing2x2,
        Condensing2x2of3,
        Condensing3x3,
        Condensing3x3of4,
        Condensing4x4,
        Condensing4x4of5,
        Condensing5x5,
        Condensing5x5of6,
        CondensingParch,
        Diagonal,
        IntarsiaA,
        IntarsiaB,
        IntarsiaC,
        JacquardS,
        JacquardSxS,
        JacquardM,
        JacquardMxM,
        JacquardL,
        JacquardLxL,
        JacquardTerryS,
        Spacer,
        SpacerAdvanced,
        TuckP2F,
        TuckP2B,
        TuckP3,
        TuckP4,
        TuckP5,
        AttributeRow,
        StitchSymbolConfigurationFileFatKE,

        // The firmware modules, which the knitting element properties hide from users without the right to edit all elements.
        FirmwareModule,
        // The yarn carrier path kinds the colour parameter table selects.
        YarnCarrierPathUse,
        YarnCarrierPathDirSense,
        YarnCarrierPathFieldStart,
        YarnCarrierPathFieldEnd,
        YarnCarrierPathLeftSide,
        YarnCarrierPathRightSide,
        YarnCarrierPathBorderCorrectingLeft,
        YarnCarrierPathBorderCorrectingRight,
        // The standard sub type and the new set colour element that the new knitting element dialog offers.
        Standard,
        NewSetColor,
        // The jacquard base sub types that the jacquard transition design tells apart (JacquardTransitionDesign).
        RoundBase,
        RoundBaseHalf,
        Fleecy,
        FleecyRoundBase,
        FleecyRoundBaseHalf,
        JerseySnapFront,
        // A needle with no jacquard sub type: the transition design orders every sub type above it, so it
        // takes the free value below them.
        Empty = -1
    }

    public enum KnittingElementsCollectionChangeType
    {
        Added,
        Removed,
        Exchanged
    }

    /// <summary>
    /// Mirrors the Jacquard entries of KnittingElementSubTypes; keep both lists aligned when adding
    /// a kind.
    /// </summary>
    public enum JacquardTypes
    {
        Undefined,
        Empty,
        NetFull,
        Net1x1,
        Net1x2,
        Net1x3,
        Net1x4,
        StripeTwill,
    }
}
