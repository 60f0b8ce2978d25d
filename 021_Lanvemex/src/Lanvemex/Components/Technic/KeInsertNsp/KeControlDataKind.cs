namespace Lanvemex.Components.Technic.KeInsertNsp
{
    using System;

    /// <summary> Das KeControlDataKind. zum zusetzen, damit codegenerierung.cs der db-bit entspricht. </summary>
    [Flags]
    public enum KeControlDataKind : long
    {
        /// <summary>No attributes. </summary>
        None = 0,
            
        /// <summary>RowUid attribute. </summary>
        RowUid = 0x000000000001L,     // (1LL << 0)

        /// <summary>RowNumber attribute. </summary>
        RowNumber = 0x000000000002L,  // (1LL << 1)

        /// <summary>RowNumberVisual attribute. </summary>
        RowNumberVisual = 0x000000000004L,  // (1LL << 2)

        /// <summary>JacquardNumber attribute. </summary>
        JacquardNumber = 0x000000000008L,   // (1LL << 3)

        /// <summary>Stroke attribute. </summary>
        Stroke = 0x000000000010L,   // (1LL << 4)

        /// <summary>CarriageDirection attribute. </summary>
        CarriageDirection = 0x000000000020L,    // (1LL << 5)

        /// <summary>KnittingSystem attribute. </summary>
        KnittingSystem = 0x000000000040L,   // (1LL << 6)

        /// <summary>TakeDownMain attribute. </summary>
        TakeDownMain = 0x000000000080L,     // (1LL << 7)

        /// <summary>TakeDownMainOpen attribute. </summary>
        TakeDownMainOpen = 0x000000000100L,     // (1LL << 8)

        /// <summary>TakeDownAuxiliary attribute. </summary>
        TakeDownAuxiliary = 0x000000000200L,    // (1LL << 9)

        /// <summary>TakeDownSensor attribute (= Fabric - Sensor). </summary>
        TakeDownFabricSensor = 0x000000000400L,    // (1LL << 10)

        /// <summary>Comb attribute. </summary>
        Comb = 0x000000000800L,     // (1LL << 11)

        /// <summary>CollectionChamberMonitoring attribute. </summary>
        CollectionChamberMonitoring = 0x000000001000L, // (1LL << 12)

        /// <summary>CarriageSpeed attribute. </summary>
        CarriageSpeed = 0x000000002000L,    // (1LL << 13)

        /// <summary>MachineSlow attribute. </summary>
        MachineSlow = 0x000000004000L,  // (1LL << 14)

        /// <summary>MachineStop attribute. </summary>
        MachineStop = 0x000000008000L,  // (1LL << 15)

        /// <summary>SintralPrint attribute. </summary>
        SintralPrint = 0x000000010000L,     // (1LL << 16)

        /// <summary>SintralFunction attribute. </summary>
        SintralFunction = 0x000000020000L, // (1LL << 17)

        /// <summary>TransferSurrounding attribute. </summary>
        TransferSurrounding = 0x000000040000L,  // (1LL << 18)

        /// <summary>TransferMultiSystem attribute. </summary>
        TransferMultiSystem = 0x000000080000L,  // (1LL << 19)

        /// <summary>TransferCastingOffCombine attribute. </summary>
        TransferCastingOffCombine = 0x000000100000L,    // (1LL << 20)

        /// <summary>TransferSeparateKw attribute. </summary>
        TransferSeparateKw = 0x000000200000L,   // (1LL << 21)

        /// <summary>LockRearrangeRow attribute. </summary>
        LockRearrangeRow = 0x000000400000L,     // (1LL << 22)

        /// <summary>PresserFoot attribute. </summary>
        PresserFoot = 0x000000800000L,  // (1LL << 23)

        /// <summary>HoldDownFront attribute. </summary>
        HoldDownFront = 0x000001000000L,    // (1LL << 24)

        /// <summary>HoldDownRear attribute. </summary>
        HoldDownRear = 0x000002000000L,     // (1LL << 25)

        /// <summary>StitchLengthFront attribute. </summary>
        StitchLengthFront = 0x000004000000L,    // (1LL << 26)

        /// <summary>StitchLengthRear attribute. </summary>
        StitchLengthRear = 0x000008000000L,     // (1LL << 27)

        /// <summary>StitchLengthSecondFront attribute. </summary>
        StitchLengthSecondFront = 0x000010000000L, // (1LL << 28)

        /// <summary>StitchLengthSecondRear attribute. </summary>
        StitchLengthSecondRear = 0x000020000000L,  // (1LL << 29)

        /// <summary>ReclaimingFront attribute. </summary>
        ReclaimingFront = 0x000040000000L,  // (1LL << 30)

        /// <summary>ReclaimingRear attribute. </summary>
        ReclaimingRear = 0x000080000000L,   // (1LL << 31)

        /// <summary>YDoubleInc attribute. </summary>
        Ydi = 0x000100000000L,      // (1LL << 32)

        /// <summary>Cycles attribute. </summary>
        Cycles = 0x000200000000L,  // (1LL << 33)

        /// <summary>RowRangeMarks attribute. </summary>
        RowRangeMarks = 0x000400000000L,    // (1LL << 34)

        /// <summary>KA attribute. </summary>
        KA = 0x000800000000L,   // (1LL << 35)

        /// <summary>CA attribute. </summary>
        CA = 0x001000000000L,   // (1LL << 36)

        /// <summary>RackingCorrection attribute. </summary>
        RackingCorrection = 0x002000000000L,    // (1LL << 37)

        /// <summary>RackingRearType attribute. </summary>
        RackingRearType = 0x004000000000L,  // (1LL << 38)

        /// <summary>RackingRearValue attribute. </summary>
        RackingRearValue = 0x008000000000L,    // (1LL << 39)

        /// <summary>RackingAdditionalFrontValue attribute. </summary>
        RackingAdditionalFrontValue = 0x010000000000L, // (1LL << 40)

        /// <summary>RackingAdditionalRearValue attribute. </summary>
        RackingAdditionalRearValue = 0x020000000000L, // (1LL << 41)

        /// <summary>RackingAdditionalLeftValue attribute. </summary>
        RackingAdditionalLeftValue = 0x040000000000L, // (1LL << 42)

        /// <summary>RackingAdditionalRightValue attribute. </summary>
        RackingAdditionalRightValue = 0x080000000000L, // (1LL << 43)

        /// <summary>YarnCarrier attribute. </summary>
        Ycs = 0x100000000000L, // (1LL << 44)

        /// <summary>KwLayer attribute. </summary>
        KwLayer = 0x200000000000L, // (1LL << 45)

        /// <summary>IntarsiaBinding attribute. </summary>
        IntarsiaBinding = 0x400000000000L, // (1LL << 46)

        /// <summary>KnittingInRacking attribute. </summary>
        KnittingInRacking = 0x800000000000L, // (1LL << 47)

        /// <summary>KnittingOutSuppress attribute. </summary>
        KnittingOutSuppress = 0x1000000000000L, // (1LL << 48)

        /// <summary>KwNarrowingSequence attribute. </summary>
        KwNarrowingSequence = 0x2000000000000L, // (1LL << 49)

        /// <summary>KwStructureTransferSequence attribute. </summary>
        KwStructureTransferSequence = 0x4000000000000L, // (1LL << 50)

        /// <summary>SwingStroke attribute. </summary>
        SwingStroke = 0x8000000000000L, // (1LL << 51)

        /// <summary>YcCombine attribute. </summary>
        YcCombine = 0x10000000000000L, // (1LL << 52)

        /// <summary>YarnFeederPreselect attribute. </summary>
        Ypi = 0x20000000000000L, // (1LL << 53)

        /// <summary>YarnCarrierPreselect attribute. </summary>
        Yci = 0x40000000000000L, // (1LL << 54)

        /// <summary>YarnCarrierPreset attribute. </summary>
        YcPreset = 0x80000000000000L, // (1LL << 55)

        /// <summary>StrokeNumber attribute. </summary>
        StrokeNumber = 0x100000000000000L, // (1LL << 56)

        /// <summary>Nadelbettcenter attribute. </summary>
        NeedleBedCenter = 0x200000000000000L, // (1LL << 57)

        /// <summary>SintralRowNo attribute. </summary>
        SintralRowNo = 0x400000000000000L  // (1LL << 58)         
    }
}
