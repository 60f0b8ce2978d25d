/*
 * Keeps, for each needle attribute, a settable default value and a settable empty value, and gives
 * access by NeedleDataKind to the needle data and to these values. Every Default property has an
 * Empty twin of the same type, so adding an attribute means adding both. Get and Get<T> return
 * needle data as INeedleDataBase or a subtype of it. GetDefaultValue and GetEmptyValue return the
 * plain value as object, so callers must cast it to the attribute's type. InitFrom fills this
 * instance from another one.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    public interface IDefaultNeedleData
    {
        // Needle symbol information ========================================

        SymbolId DefaultSymbolIdValue { get; set; }

        // Colour information ===============================================

        Key16 DefaultColorIndexFrontValue { get; set; }
        /// <summary>
        /// Colour index, needle action, stitch length index and second stitch length each have
        /// separate Front and Rear members, and setting one side leaves the other unchanged.
        /// </summary>
        Key16 DefaultColorIndexRearValue { get; set; }

        // Stitch information ===============================================

        /**
         *  Key de Element
         *  The Cam Key (High Halfbyte: Stitch row transfer, Low Halfbyte: Stitch module height).
         *  Optional: The tuck symbol and the Tuck-Drop Key
         */
        FKey16 DefaultKeKeyValue { get; set; }

        NeedleActionId DefaultNeedleActionFrontValue { get; set; }
        NeedleActionId DefaultNeedleActionRearValue { get; set; }
        Key16 DefaultStitchLengthIndexFrontValue { get; set; }
        Key16 DefaultStitchLengthIndexRearValue { get; set; }
        StitchLengthSecondKind DefaultStitchLengthSecondFrontValue { get; set; }
        StitchLengthSecondKind DefaultStitchLengthSecondRearValue { get; set; }
        /// <summary>
        /// Both offsets are ushort, so neither can hold a negative value.
        /// </summary>
        ushort DefaultKeOffsetXValue { get; set; }
        ushort DefaultKeOffsetYValue { get; set; }


        // Allocation information ===========================================

        NeedleAllocationId DefaultNeedleAllocationValue { get; set; }

        /// <summary>
        /// The L1 form module key has its own default, as do ShapeFlags and ShapeFlagsL1 below, so
        /// each member of these pairs is set independently.
        /// </summary>
        FKey16 DefaultFormModuleKey { get; set; }

        FKey16 DefaultFormModuleKeyL1 { get; set; }
        ShapeFlags DefaultShapeFlagsValue { get; set; }
        ShapeFlags DefaultShapeFlagsL1Value { get; set; }
        byte DefaultTransferBlockingValue { get; set; }
        byte DefaultTechnicInsertionValue { get; set; }


        // YarnCarrierDrops Information

        byte DefaultModificationFlagValue { get; set; }

        // Expanding Information ============================================

        ExpandFlags DefaultExpandFlagValue { get; set; }
        /// <summary>
        /// SourceRow is a Key32, while SourceNeedle is a plain ushort, so a needle position above
        /// 65535 cannot be stored here.
        /// </summary>
        Key32 DefaultSourceRowValue { get; set; }
        ushort DefaultSourceNeedleValue { get; set; }

        // color allocation data ===========================================

        NeedleTransparency DefaultTransparencyValue { get; set; }
        /// <summary>
        /// Four shape line keys, one for each side named: left, right, top and bottom.
        /// </summary>
        Key16 DefaultShapeLineKeyLeftValue { get; set; }
        Key16 DefaultShapeLineKeyRightValue { get; set; }
        Key16 DefaultShapeLineKeyTopValue { get; set; }
        Key16 DefaultShapeLineKeyBottomValue { get; set; }
        ushort DefaultYarnAreaValue { get; set; }
        Key16 DefaultYarnCarrierColorValue { get; set; }
        NeedleRangeMark DefaultRangeMarkValue { get; set; }

        Key16 DefaultColorAllocationKeyValue { get; set; }


        /// <summary>
        /// Indicator if the stitch pattern of the field is protected
        /// </summary>
        byte DefaultProtectionFlagValue { get; set; }

        byte DefaultChangedFlagValue { get; set; }

        Key16 DefaultRasterReferenceKeyValue { get; set; } //adapter for viewmodel.
        Key16 DefaultSingleShapeKeyValue { get; set; } //adapter for viewmodel.
        FKey16 DefaultJacquardKeyValue { get; set; } //adapter for viewmodel

        /// <summary>
        /// The Empty values start here. Their order differs slightly from the defaults: raster
        /// reference and single shape keys come before the protection and changed flags. Match
        /// twins by name, not by position.
        /// </summary>
        SymbolId EmptySymbolIdValue { get; set; }
        Key16 EmptyColorIndexFrontValue { get; set; }
        Key16 EmptyColorIndexRearValue { get; set; }
        FKey16 EmptyKeKeyValue { get; set; }
        NeedleActionId EmptyNeedleActionFrontValue { get; set; }
        NeedleActionId EmptyNeedleActionRearValue { get; set; }
        Key16 EmptyStitchLengthIndexFrontValue { get; set; }
        Key16 EmptyStitchLengthIndexRearValue { get; set; }
        StitchLengthSecondKind EmptyStitchLengthSecondFrontValue { get; set; }
        StitchLengthSecondKind EmptyStitchLengthSecondRearValue { get; set; }
        ushort EmptyKeOffsetXValue { get; set; }
        ushort EmptyKeOffsetYValue { get; set; }
        NeedleAllocationId EmptyNeedleAllocationValue { get; set; }
        FKey16 EmptyFormModuleKey { get; set; }
        FKey16 EmptyFormModuleKeyL1 { get; set; }
        ShapeFlags EmptyShapeFlagsValue { get; set; }
        ShapeFlags EmptyShapeFlagsL1Value { get; set; }
        byte EmptyTransferBlockingValue { get; set; }
        byte EmptyTechnicInsertionValue { get; set; }
        byte EmptyModificationFlagValue { get; set; }
        ExpandFlags EmptyExpandFlagValue { get; set; }
        Key32 EmptySourceRowValue { get; set; }
        ushort EmptySourceNeedleValue { get; set; }
        NeedleTransparency EmptyTransparencyValue { get; set; }
        Key16 EmptyShapeLineKeyLeftValue { get; set; }
        Key16 EmptyShapeLineKeyRightValue { get; set; }
        Key16 EmptyShapeLineKeyTopValue { get; set; }
        Key16 EmptyShapeLineKeyBottomValue { get; set; }
        ushort EmptyYarnAreaValue { get; set; }
        Key16 EmptyYarnCarrierColorValue { get; set; }
        NeedleRangeMark EmptyRangeMarkValue { get; set; }
        Key16 EmptyColorAllocationKeyValue { get; set; }
        Key16 EmptyRasterReferenceKeyValue { get; set; }
        Key16 EmptySingleShapeKeyValue { get; set; }
        byte EmptyProtectionFlagValue { get; set; }
        byte EmptyChangedFlagValue { get; set; }
        FKey16 EmptyJacquardKeyValue { get; set; }
        /// <summary>
        /// T is only constrained to INeedleDataBase, so the compiler cannot check that T fits the
        /// requested kind; a mismatch shows up only at run time.
        /// </summary>
        T Get<T>(NeedleDataKind requestId) where T : INeedleDataBase;
        INeedleDataBase Get(NeedleDataKind requestId);
        /// <summary>
        /// The result comes back as object, so value-type attributes arrive boxed and must be
        /// unboxed to their exact stored type, or an InvalidCastException follows.
        /// </summary>
        object GetDefaultValue(NeedleDataKind requestNeedleDataKind);
        object GetEmptyValue(NeedleDataKind requestNeedleDataKind);
        /// <summary>
        /// withAllocBuffers defaults to true, so a call that passes only the source passes true for
        /// it.
        /// </summary>
        void InitFrom(IDefaultNeedleData source, bool withAllocBuffers = true);
        void Update();
    }
}
